/*
 * Builds the data-transfer objects used to edit recipients, transplants and monitoring samples,
 * and turns a session into a log user record. Each mapper copies its arguments or source
 * properties into a new object without transforming them. The sample mapper also looks up the
 * timepoint that contains the sample, so the DTO carries that timepoint's edit state and name
 * along with the view model's settings.
 */
using System;
using System.Collections.Generic;
using System.Reflection.PortableExecutable;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.View.ProjectPage;
using HybridAuth;

namespace ZALMERA.SolidOrgans.Extensions
{
    public static class Mapper
    {
        public class RecipientInputDTO
        {
            public RecipientSO RecipientToBeEdited { get; set; }
            public IEnumerable<string> InUseSampleFilePaths { get; set; }
        }

        /// <summary>
        /// Stores both references as given; the path sequence is not enumerated here, so a lazy
        /// sequence is evaluated only when a consumer reads it.
        /// </summary>
        public static RecipientInputDTO MapToRecipientInputDTO(RecipientSO recipientToBeEdited, IEnumerable<string> inUseSampleFilePaths)
        {
            return new RecipientInputDTO
            {
                RecipientToBeEdited = recipientToBeEdited,
                InUseSampleFilePaths = inUseSampleFilePaths
            };
        }

        public class TransplantInputDTO
        {
            public PersonTypesSO CurrentPersonType { get; set; }
            public TransplantSO TransplantToBeEdited { get; set; }
            public IEnumerable<string> InUseSampleFilePaths { get; set; }

            public TransplantSO PreviousTransplantInProject { get; set; }
    }

        /// <summary>
        /// Copies all four arguments unchanged and checks none of them, so a null previous
        /// transplant reaches the DTO as null.
        /// </summary>
        public static TransplantInputDTO MapToTransplantInputDTO (PersonTypesSO currentPersonType, TransplantSO transplantToBeEdited, IEnumerable<string> inUseSampleFilePaths, TransplantSO previousTransplantInProject)
        {
            return new TransplantInputDTO
            {
                CurrentPersonType = currentPersonType,
                TransplantToBeEdited = transplantToBeEdited,
                InUseSampleFilePaths = inUseSampleFilePaths,
                PreviousTransplantInProject = previousTransplantInProject
            };
        }


        public static LogUser MapSessionToLogUser(this SessionContext session)
        {
            // A null session throws ArgumentNullException here, before any session property is
            // read during the copy below.
            if (session == null)
                throw new ArgumentNullException(nameof(session));
            return new LogUser
            {
                Username = session.Username,
                UserSid = session.UserSid,
                LoginTimeUtc = session.LoginTimeUtc,
                MachineName = session.MachineName,
                Domain = session.Domain,
                AuthenticationType = session.AuthenticationType
            };
        }


        public class SampleEditDTO
        {
            public SelectedIndividual SelectedIndividual { get; set; }
            public bool IsInOwnerMode { get; set; }
            public int NumberOfDecimalPoints { get; set; }
            public ProjectSO ProjectSO { get; set; }
            public MonitoringSampleSO Sample { get; set; }
            public bool IsTimepointOpenToEdit { get; set; }

            public string CurrentTimepointName { get; set; }
    }

        /// <summary>
        /// Only the sample comes from the caller; the individual, owner mode, decimal places and
        /// project all come from the view model.
        /// </summary>
        public static SampleEditDTO MapProjectViewModelToSampleDTO(ProjectViewModel projectViewModel, MonitoringSampleSO sample)
        {
            // IsOpenToEdit and Name are read from this result below, so the project must contain a
            // timepoint that holds this sample's ID.
            ZALMERA.Model.ModelSolidOrgans.TimepointSO selectedTimepoint = projectViewModel.ProjectSO.FindTimepointBySampleID(sample.SampleID);

            return new SampleEditDTO
            {
                SelectedIndividual = projectViewModel.selectedIndividual,
                IsInOwnerMode = projectViewModel.IsInOwnerMode,
                NumberOfDecimalPoints = projectViewModel.NumberOfDecimalPoints,
                ProjectSO = projectViewModel.ProjectSO,
                Sample = sample,
                IsTimepointOpenToEdit = selectedTimepoint.IsOpenToEdit,
                CurrentTimepointName = selectedTimepoint.Name
            };
        }
    }
}
