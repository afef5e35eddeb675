/*
 * Turns project data into display values for WPF bindings and reads and writes project files as
 * JSON. The title converter joins a project name with a file name, and the icon converter picks an
 * image path from a kit name. The serializer writes a project wrapped in an envelope inside a
 * one-element JSON array. When reading, it accepts either that array or a bare project object, and
 * returns the project with a flag for the older layout. A successful parse never returns a project
 * whose Logging is null.
 */
using ZALMERA.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Windows;
using System.Windows.Data;

namespace ZALMERA.SolidOrgans;

public class ProjectPathToFileNameConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        bool isOnlyIndex;
        bool isPathMissing;
        bool isProjectNameMissing;
        object projectPath;
        bool isEmpty;

        // A null array or one with fewer than two slots yields an empty string rather than an
        // index error.
        isOnlyIndex = values == null || values.Length < 2;

        if (isOnlyIndex)
        {
            return string.Empty;
        }

        isPathMissing = values[0] == null || values[0] == DependencyProperty.UnsetValue;

        isProjectNameMissing = values[1] == null || values[1] == DependencyProperty.UnsetValue;

        // Only when both slots are null or unset does the converter give up; if just one is
        // missing, the other still drives the text.
        if (isPathMissing && isProjectNameMissing)
        {
            return string.Empty;
        }

        projectPath = values[0];

        // An unset or empty path counts as missing, so only the project name is shown.
        isEmpty = isPathMissing || projectPath is string text && text.Length == 0;

        // For example, a name of "Kidney" with a path of "C:\p\run1.zso" gives "Kidney - run1". If
        // the path is set but the name slot is null or unset, the name is taken as empty.
        return isEmpty
            ? (isProjectNameMissing ? string.Empty : values[1].ToString())
            : $"{(isProjectNameMissing ? string.Empty : values[1].ToString())} - {Path.GetFileNameWithoutExtension(values[0].ToString())}";
    }

    /// <summary>
    /// The conversion is one-way, so binding a value back always throws.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

public class UsedKitToFavIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        bool isNull;
        string usedKit;
        object favIconPath;

        // A null value passes through as null. A non-string value becomes null here and therefore
        // falls to the last branch.
        isNull = value == null;

        usedKit = value as string;

        // Only "Accept" maps to the .ico image. "Chimerism", any other string and any non-string
        // value all map to the Chimerism image.
        favIconPath = isNull
            ? value
            : usedKit == "Chimerism"
                ? "/Image/Chimerism.png"
                : usedKit == "Accept" ? "/Image/ZalmeraSO.ico" : "/Image/Chimerism.png";

        return favIconPath;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

internal sealed class ProjectFileSerializer
{
    private const string ProjectDocumentType = "ZALMERA.SolidOrgans.ProjectSO";

    /// <summary>
    /// The one-element array shape matters: ParseCurrentProject rejects any array that does not
    /// hold exactly one envelope.
    /// </summary>
    public string SerializeCurrentProject(ProjectSO project)
    {
        ArgumentNullException.ThrowIfNull(project);

        var envelope = new ProjectSOFileEnvelopeV2
        {
            Project = project
        };

        return JsonConvert.SerializeObject(new[] { envelope });
    }

    public (ProjectSO Project, bool UsedLegacyFormat) ParseProjectContent(string projectContent)
    {
        // Null, empty or whitespace content is rejected before parsing. Malformed JSON makes
        // JToken.Parse throw a JsonReaderException, which derives from JsonException.
        if (string.IsNullOrWhiteSpace(projectContent))
        {
            throw new JsonException("Project content is empty.");
        }

        JToken rootToken = JToken.Parse(projectContent);
        bool isLegacyProjectObject = rootToken.Type == JTokenType.Object;
        bool isV2EnvelopeArray = rootToken.Type == JTokenType.Array;

        // The root token's kind picks the reader: an object means a bare project, and an array
        // means the enveloped form. A bare string, number or other token is refused.
        return rootToken switch
        {
            _ when isLegacyProjectObject => ParseLegacyProject((JObject)rootToken),
            _ when isV2EnvelopeArray => ParseCurrentProject((JArray)rootToken),
            _ => throw new JsonException("Unsupported project file structure.")
        };
    }

    private static (ProjectSO Project, bool UsedLegacyFormat) ParseLegacyProject(JObject legacyProjectObject)
    {
        ProjectSO project = legacyProjectObject.ToObject<ProjectSO>()
            ?? throw new JsonException("Failed to deserialize project file.");

        // Giving Logging a default means callers never have to check it for null.
        project.Logging ??= new();

        // The legacy flag is true only when the object has no Logging property, matched without
        // regard to case. A bare object that does carry Logging is reported as not legacy.
        bool usedLegacyFormat =
            legacyProjectObject.GetValue(nameof(ProjectSO.Logging), StringComparison.OrdinalIgnoreCase) is null;

        return (project, usedLegacyFormat);
    }

    private static (ProjectSO Project, bool UsedLegacyFormat) ParseCurrentProject(JArray envelopes)
    {
        // An empty array and an array of two or more envelopes are both refused.
        bool hasExactlyOneEnvelope = envelopes.Count == 1;

        if (!hasExactlyOneEnvelope)
        {
            throw new JsonException("The V2 project document must contain exactly one envelope.");
        }

        JToken firstEnvelopeToken = envelopes[0];
        // A JSON null element makes ToObject return null, which is reported as a failed
        // deserialization.
        ProjectSOFileEnvelopeV2 envelope = firstEnvelopeToken?.ToObject<ProjectSOFileEnvelopeV2>()
            ?? throw new JsonException("Failed to deserialize the V2 project envelope.");

        bool hasWrongDocumentType = !string.Equals(envelope.DocumentType, ProjectDocumentType, StringComparison.Ordinal);
        bool hasWrongSchemaVersion = envelope.SchemaVersion != ProjectSOFileEnvelopeV2.CurrentSchemaVersion;
        bool hasNoProject = envelope.Project is null;
        bool hasNoProjectDetails = envelope.Project?.ProjectDetails is null;
        bool hasNoScreening = envelope.Project?.Screening is null;
        bool hasNoMonitoring = envelope.Project?.Monitoring is null;

        // The checks run in order, so only the first failure is reported. For example, a wrong
        // schema version is reported even if the project is also missing. The switch result is
        // discarded and serves only to throw.
        _ = hasWrongDocumentType switch
        {
            true => throw new JsonException($"Unsupported document type: {envelope.DocumentType}."),
            _ when hasWrongSchemaVersion => throw new JsonException($"Unsupported project schema version: {envelope.SchemaVersion}."),
            _ when hasNoProject => throw new JsonException("The V2 project envelope does not contain a project."),
            _ when hasNoProjectDetails => throw new JsonException("The project details are missing."),
            _ when hasNoScreening => throw new JsonException("The project screening data is missing."),
            _ when hasNoMonitoring => throw new JsonException("The project monitoring data is missing."),
            _ => envelope.Project!
        };

        ProjectSO project = envelope.Project!;

        project.Logging ??= new();

        // Enveloped files are never flagged as legacy.
        return (project, false);
    }
}
