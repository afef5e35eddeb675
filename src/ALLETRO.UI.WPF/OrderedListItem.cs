using System.Windows.Input;

namespace ALLETRO.UI.WPF;

/// <summary>
/// Generic view model used for ordered lists in settings.
/// </summary>
public class OrderedListItem
{
	/// <summary>
	/// Initializes a new <see cref="OrderedListItem"/> instance.
	/// </summary>
	public OrderedListItem(
		object model,
		string id,
		string description,
		string? defaultLabel,
		ICommand? moveUpCommand,
		ICommand? moveDownCommand,
		ICommand? deleteCommand)
	{
		// Nothing passed in is checked, so a null model, id or description is stored as given.
		// Values are fixed once set, so a changed position or label needs a new instance.
		Model = model;
		Id = id;
		Description = description;
		DefaultLabel = defaultLabel;
		// Any of the three commands may be null, which a bound button treats as having no command
		// to run.
		MoveUpCommand = moveUpCommand;
		MoveDownCommand = moveDownCommand;
		DeleteCommand = deleteCommand;
	}

	/// <summary>
	/// The backing model instance.
	/// </summary>
	public object Model { get; }

	/// <summary>
	/// Unique identifier.
	/// </summary>
	public string Id { get; }

	/// <summary>
	/// Display description.
	/// </summary>
	public string Description { get; }

	/// <summary>
	/// Optional default label text shown alongside to highlight defaults.
	/// </summary>
	public string? DefaultLabel { get; }

	/// <summary>
	/// Command used to move item one position up.
	/// </summary>
	public ICommand? MoveUpCommand { get; }

	/// <summary>
	/// Command used to move item one position down.
	/// </summary>
	public ICommand? MoveDownCommand { get; }

	/// <summary>
	/// Command used to delete the item.
	/// </summary>
	public ICommand? DeleteCommand { get; }
}
