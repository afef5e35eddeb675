/*
 * Routes edit and delete requests for a project's recipient and its two transplants to handlers on
 * the partial ProjectViewModel. Each handler first obtains a log user and stops if none is
 * available. It then asks the user through _dialogService, applies the change to ProjectSO, writes
 * a ProjectLog trace entry with that user, and finally calls ScreeningChange. Edits compare the
 * screening ID from before the change with the one after it to choose the log action, while
 * deletes always log an ID change. Only the transplant 2 handlers also call OwnOrganChange, just
 * before ScreeningChange.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.LogModels;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.Dialog.ViewModel;
using ZALMERA.SolidOrgans.Extensions;
using ZALMERA.Traceability.Models.LogTypes;
using System;
using System.Windows;
using LogAction = ZALMERA.Traceability.Models.Constants.ActionDetailTypes.LogAction;

namespace ZALMERA.SolidOrgans.View.ProjectPage;

public partial class ProjectViewModel : ViewModelBase, IPageViewModel
{
	/// <summary>
	/// Values of SubjectTypes outside the three cases fall through the switch and do nothing.
	/// </summary>
	private void EditSubject(SubjectTypes subject)
	{
		switch (subject)
		{
			case SubjectTypes.Recipient:
				EditRecipient();
				break;
			case SubjectTypes.Transplant1:
				EditTransplant1();
				break;
			case SubjectTypes.Transplant2:
				EditTransplant2();
				break;
		}
	}

	/// <summary>
	/// Same dispatch as EditSubject, but each case asks for confirmation before anything is
	/// removed.
	/// </summary>
	private void DeleteSubject(SubjectTypes subject)
	{
		switch (subject)
		{
			case SubjectTypes.Recipient:
				ShowMessageDeleteRecipient();
				break;
			case SubjectTypes.Transplant1:
				ShowMessageDeleteTransplant1();
				break;
			case SubjectTypes.Transplant2:
				ShowMessageDeleteTransplant2();
				break;
		}
	}

	private void EditRecipient()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;
		// Captured before the dialog so that, after the edit is applied, the log can record
		// whether the screening ID changed.
		Guid oldRecipientId = ProjectSO.Screening.ID;

		// The current recipient and its samples path are mapped into the input the dialog receives
		// as the old data.
		Mapper.RecipientInputDTO oldData = Mapper.MapToRecipientInputDTO(ProjectSO.Screening.Recipient, GetSamplesPath(PersonTypesSO.Recipient));
		(RecipientSO newRecipient, bool overwriteAll) = _dialogService.AddEditRecipientFromWindow(oldData);

		// A null result stops here, before anything is changed or logged.
		if (newRecipient == null) return;

		// The overwriteAll choice from the dialog is checked first; a false result aborts before
		// ProjectSO is touched, so no log entry is written.
		if (!OwnChangeValidationSampleType(overwriteAll)) return;

		ProjectSO.AddEditRecipient(newRecipient, overwriteAll);

		// If AddEditRecipient gave the screening a different ID, ScreeningProfileUpdateIDChange is
		// logged; if the ID is unchanged, ScreeningProfileUpdate is logged.
		LogAction action = ProjectSO.Screening.ID != oldRecipientId ? LogAction.ScreeningProfileUpdateIDChange : LogAction.ScreeningProfileUpdate;
		AddTraceLog(new ProjectLog(action), logUser);

		// ScreeningChange runs last, only after the update and its log entry succeed.
		ScreeningChange();
	}

	private void EditTransplant1()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;
		Guid oldScreeningId = ProjectSO.Screening.ID;

		// The other transplant is passed as the last argument; EditTransplant2 mirrors this with
		// the two roles swapped.
		Mapper.TransplantInputDTO oldData = Mapper.MapToTransplantInputDTO(PersonTypesSO.Transplant1, ProjectSO.Screening.Transplant1, GetSamplesPath(PersonTypesSO.Transplant1), ProjectSO.Screening.Transplant2);
		(TransplantSO newTransplant, bool overwriteAll) = _dialogService.AddEditTransplantFromWindow(oldData);

		if (newTransplant == null) return;

		if (!OwnChangeValidationSampleType(overwriteAll)) return;

		ProjectSO.AddEditTransplant1(newTransplant, overwriteAll);

		LogAction action = ProjectSO.Screening.ID != oldScreeningId ? LogAction.ScreeningProfileUpdateIDChange : LogAction.ScreeningProfileUpdate;
		AddTraceLog(new ProjectLog(action), logUser);

		ScreeningChange();
	}

	private void EditTransplant2()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;
		Guid oldScreeningId = ProjectSO.Screening.ID;

		Mapper.TransplantInputDTO oldData = Mapper.MapToTransplantInputDTO(PersonTypesSO.Transplant2, ProjectSO.Screening.Transplant2, GetSamplesPath(PersonTypesSO.Transplant2), ProjectSO.Screening.Transplant1);
		(TransplantSO newTransplant, bool overwriteAll) = _dialogService.AddEditTransplantFromWindow(oldData);

		if (newTransplant == null) return;

		if (!OwnChangeValidationSampleType(overwriteAll)) return;

		ProjectSO.AddEditTransplant2(newTransplant, overwriteAll);

		LogAction action = ProjectSO.Screening.ID != oldScreeningId ? LogAction.ScreeningProfileUpdateIDChange : LogAction.ScreeningProfileUpdate;
		AddTraceLog(new ProjectLog(action), logUser);

		// OwnOrganChange runs after logging and before ScreeningChange; the transplant 1 handlers
		// never call it.
		OwnOrganChange();

		ScreeningChange();
	}

	private void ShowMessageDeleteRecipient()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;

		string message = "Delete the recipient?";
		// When monitoring timepoints exist, the prompt gains a line saying that only future
		// timepoints change.
		bool isProjectValid = ProjectHasMonitoringTimepoints;

		if (isProjectValid)
			message += "\n" + $"The changes will be applied only to future timepoints, while the current ones will remain unchanged.";

		MessageBoxResult result = _dialogService.ShowDialog<OkCancelDialogViewModel>(message);

		// Any result other than OK cancels, leaving ProjectSO and the trace log untouched.
		bool cancelled = result != MessageBoxResult.OK;

		if (cancelled) return;

		ProjectSO.RemoveRecipient();
		// Removal is always logged as an ID change, unlike edits, which compare the IDs first.
		AddTraceLog(new ProjectLog(LogAction.ScreeningProfileUpdateIDChange), logUser);
		ScreeningChange();
	}

	private void ShowMessageDeleteTransplant1()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;

		string message = "Delete transplant 1?";
		bool isProjectValid = ProjectHasMonitoringTimepoints;

		if (isProjectValid)
			message += "\n" + $"The changes will be applied only to future timepoints, while the current ones will remain unchanged.";

		MessageBoxResult result = _dialogService.ShowDialog<OkCancelDialogViewModel>(message);

		bool cancelled = result != MessageBoxResult.OK;

		if (cancelled) return;

		ProjectSO.RemoveTransplant1();
		AddTraceLog(new ProjectLog(LogAction.ScreeningProfileUpdateIDChange), logUser);
		ScreeningChange();
	}

	private void ShowMessageDeleteTransplant2()
	{
		if (!TryGetLogUser(out LogUser logUser))
			return;

		string message = "Delete transplant 2?";
		bool isProjectValid = ProjectHasMonitoringTimepoints;

		if (isProjectValid)
			message += "\n" + $"The changes will be applied only to future timepoints, while the current ones will remain unchanged.";

		MessageBoxResult result = _dialogService.ShowDialog<OkCancelDialogViewModel>(message);

		bool cancelled = result != MessageBoxResult.OK;

		if (cancelled) return;

		ProjectSO.RemoveTransplant2();

		AddTraceLog(new ProjectLog(LogAction.ScreeningProfileUpdateIDChange), logUser);

		// As in EditTransplant2, OwnOrganChange precedes ScreeningChange only when transplant 2 is
		// affected.
		OwnOrganChange();

		ScreeningChange();
	}
}
