using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ZALMERA.Common;

namespace ALLETRO.UI.WPF {
    /// <summary>
    /// UserControl that displays an ordered list of items with
    /// up/down/kill commands.
    ///
    /// Accepts any IList (e.g. List<AuditProfileTable>) via the
    /// ItemsSource dependency property, plus optional properties
    /// to selectively display which properties from the item
    /// will be used to populate the description as well as the
    /// text shown for the first (default) item.
    ///
    /// Example usage (in XAML):
    ///     <local:OrderedListControl ItemsSource={Binding ItemsSource} >
    ///
    /// Example usage (in XAML) - with custom properties:
    ///     <local:OrderedListControl 
    ///             ItemsSource={Binding auditProfilesSelected}
    ///             IdPath = "ID"
    ///             DescriptionPath = "Description"
    ///             DefaultText = "(default)"
    ///     />
    /// </summary>
    public partial class OrderedListControl : UserControl {
        #region ItemsSource
        /// <summary>
        /// Specialized DependencyProperty for ItemsSource
        /// so that we handle a collection tied to changes
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty
                .Register(nameof(ItemsSource), typeof(IList), typeof(OrderedListControl), new PropertyMetadata(null, OnItemsSourceChanged));

        public IList ItemsSource {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        #endregion
        #region IdPath
        // Properties to control what is displayed
        // from the items passed in.
        public static readonly DependencyProperty IdPathProperty = DependencyProperty
                .Register(nameof(IdPath), typeof(string), typeof(OrderedListControl), new PropertyMetadata("ID", OnSettingsChanged));

        /// <summary>
        /// Property name to display (e.g. "ID")
        /// </summary>
        public string IdPath {
            get => (string)GetValue(IdPathProperty);
            set => SetValue(IdPathProperty, value);
        }
        #endregion

        #region DescriptionPath
        /// <summary>
        /// Any display setting change rebuilds all rows, because the text is copied into each
        /// OrderedListItem rather than bound to it.
        /// </summary>
        public static readonly DependencyProperty DescriptionPathProperty = DependencyProperty
                .Register(nameof(DescriptionPath), typeof(string), typeof(OrderedListControl), new PropertyMetadata("description", OnSettingsChanged));

        /// <summary>
        /// Property name to display (e.g. "description")
        /// </summary>
        public string DescriptionPath {
            get => (string)GetValue(DescriptionPathProperty);
            set => SetValue(DescriptionPathProperty, value);
        }
        #endregion

        #region DefaultText
        // Value passed along with the first item
        // in the list
        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty
                .Register(nameof(DefaultText), typeof(string), typeof(OrderedListControl), new PropertyMetadata("(default)", OnSettingsChanged));

        /// <summary>
        /// What to display for the first (default) item
        /// </summary>
        public string DefaultText {
            get => (string)GetValue(DefaultTextProperty);
            set => SetValue(DefaultTextProperty, value);
        }
        #endregion

        #region DeleteItemCommand
        public static readonly DependencyProperty DeleteItemCommandProperty =
            DependencyProperty.Register(nameof(DeleteItemCommand), typeof(ICommand), typeof(OrderedListControl), 
                    new PropertyMetadata(null, OnDeleteItemCommandChanged));



        /// <summary>
        /// Command called on delete.  This should/must handle the
        /// delete of the actual item.  Most instances will probably be
        /// a subtask with the base data
        /// </summary>
        public ICommand DeleteItemCommand {
            get => (ICommand)GetValue(DeleteItemCommandProperty);
            set => SetValue(DeleteItemCommandProperty, value);
        }
        #endregion

        private INotifyCollectionChanged _subscribedCollection;

        private static void OnDeleteItemCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            OrderedListControl orderedList = (OrderedListControl)d;
            // A new or removed host command changes CanDelete, so the buttons must query their
            // state again.
            orderedList.RaiseCanExecuteChange();
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            OrderedListControl control = (OrderedListControl)d;

            // Unsubscribe from old collection
            if (control._subscribedCollection != null)
                control._subscribedCollection.CollectionChanged -= control.OnSourceCollectionChanged;

            // Subscribe to new collection (if it supports INotifyCollectionChanged)
            if (e.NewValue is INotifyCollectionChanged newCollection) {
                control._subscribedCollection = newCollection;
                newCollection.CollectionChanged += control.OnSourceCollectionChanged;
            } else {
                // A plain IList gives no notifications, so only this control's own moves and
                // deletes refresh the display.
                control._subscribedCollection = null;
            }

            // Rebuild on every source swap, including a swap to null. For a null source this
            // empties DisplayItems and still refreshes the command states.
            control.RebuildDisplaySet();
        }

        private static void OnSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            OrderedListControl control = (OrderedListControl)d;
            control.RebuildDisplaySet();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            RebuildDisplaySet();
        }

        #region Public Properties

        /// <summary>
        /// This is rebuilt wholesale on every change, never patched, so the row objects are
        /// replaced each time.
        /// </summary>
        public ObservableCollection<OrderedListItem> DisplayItems {
            get;
        } = new ObservableCollection<OrderedListItem>();

        #endregion

        #region Public Commands

        /// <summary>
        /// Command to move an item up in the list
        /// </summary>
        private readonly RelayCommand<object> MoveUpCommand;
        private bool CanExecuteMoveUp(object item) {
            if (ItemsSource == null || item == null) {
                return false;
            } else {
                // IndexOf matches on Equals, so if two entries are equal, the first one's position
                // decides. A result of 0 (already at the top) or -1 (not in the list) blocks the
                // move.
                return ItemsSource.IndexOf(item) > 0;
            }
        }
        private void DoMoveUp(object item) {
            int index = ItemsSource.IndexOf(item);
            if (index <= 0) {
                return;
            }

            // Moving is done as remove-then-insert on the bound list. Each step raises its own
            // change if the source observes changes, so the display is rebuilt more than once per
            // move.
            ItemsSource.RemoveAt(index);
            ItemsSource.Insert(index - 1, item);
            RebuildDisplaySet();
        }


        /// <summary>
        /// Command to move an item down in the list
        /// </summary>
        private readonly RelayCommand<object> MoveDownCommand;
        private bool CanExecuteMoveDown(object item) {
            if (ItemsSource == null || item == null) {
                return false;
            }

            int index = ItemsSource.IndexOf(item);
            if (index < 0) {
                return false;
            }

            // The last entry can't move down. For a list of 3, only indexes 0 and 1 qualify.
            return index < ItemsSource.Count - 1;
        }
        private void DoMoveDown(object item) {
            int index = ItemsSource.IndexOf(item);
            // Checked again because Execute can be reached without a fresh CanExecute.
            if (index < 0 || index >= ItemsSource.Count - 1) {
                return;
            }

            ItemsSource.RemoveAt(index);
            ItemsSource.Insert(index + 1, item);
            RebuildDisplaySet();
        }


        /// <summary>
        /// Command to delete an item
        /// </summary>
        private readonly RelayCommand<object> DeleteCommand;
        private bool CanDelete(object item) {
            // Deletion is allowed only when the host supplies a command, and that command's own
            // CanExecute decides for the item.
            return DeleteItemCommand != null && item != null && DeleteItemCommand.CanExecute(item);
        }
        private void DoDelete(object item) {
            if (!CanDelete(item)) {
                return;
            }

            // The host removes the item from ItemsSource. The rebuild that follows covers sources
            // that don't raise change notifications.
            DeleteItemCommand.Execute(item);
            RebuildDisplaySet();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The commands are readonly fields built here. Every OrderedListItem shares these three
        /// instances.
        /// </summary>
        public OrderedListControl() {

            InitializeComponent();

            // Initialize the commands
            MoveUpCommand = new RelayCommand<object>(DoMoveUp, CanExecuteMoveUp);
            MoveDownCommand = new RelayCommand<object>(DoMoveDown, CanExecuteMoveDown);
            DeleteCommand = new RelayCommand<object>(DoDelete, CanDelete);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Used to rebuild the display set either
        /// when the array changes, or when item up/down/delete
        /// occurs
        /// </summary>
        private void RebuildDisplaySet() {

            // Clear any/all items
            DisplayItems.Clear();

            // With no source the list stays empty, but the buttons still need refreshing so they
            // disable.
            if (ItemsSource == null) {
                RaiseCanExecuteChange();
                return;
            }

            // The first item is shown with the default text
            object firstItem = ItemsSource.Count > 0 ? ItemsSource[0] : null;

            // Add the items
            foreach (object item in ItemsSource) {
                // The IdPath value is kept in the variable named description, and the
                // DescriptionPath value in descriptionPre, in that order.
                string description = GetValueString(item, IdPath);
                string descriptionPre = GetValueString(item, DescriptionPath);
                // Items are compared by reference, so only the object at index 0 gets DefaultText.
                // A later reference to that same object in the list gets it too.
                string defaultText = item == firstItem ? DefaultText : string.Empty;

                DisplayItems.Add(new OrderedListItem(item, description, descriptionPre, defaultText,
                                    MoveUpCommand, MoveDownCommand, DeleteCommand));
            }

            // Update command states
            RaiseCanExecuteChange();
        }

        /// <summary>
        /// Called to either force commands to re-evalulate
        /// if the command(s) can/can't be executed
        /// </summary>
        private void RaiseCanExecuteChange() {
            // All three are refreshed, because any rebuild can change which items sit at the top
            // or bottom and so which moves are allowed.
            MoveUpCommand.RaiseCanExecuteChanged();
            MoveDownCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Retrieve the value (as a string) for the key/value
        /// passed in.  If the value doesn't exist, the return
        /// will be empty.
        /// </summary>
        /// <param name="item">Item to evaluate</param>
        /// <param name="propertyName">Property to get</param>
        /// <returns>String value of the match</returns>
        private static string GetValueString(object item, string propertyName) {

            // An empty or whitespace path shows nothing. This gives a way to hide the ID or the
            // description column.
            if (item == null || string.IsNullOrWhiteSpace(propertyName)) {
                return string.Empty;
            }

            // GetProperty finds only public instance properties, and the name match is
            // case-sensitive. With the default "description", a property named "Description" is
            // not found and an empty string is shown.
            PropertyInfo property = item.GetType().GetProperty(propertyName);

            if (property == null) {
                return string.Empty;
            }

            object value = property.GetValue(item);

            // A null property value becomes an empty string, so a row never shows null.
            return (value?.ToString() ?? string.Empty);
        }

        #endregion
    }
}
