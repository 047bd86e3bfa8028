/*
 * Shows a tagonomy run as a touch UI: a header strip of traversed paths, a list of selectable tag
 * options, and an optional grouped list of property paths, with Back, Branch Done and Done
 * buttons. Assigning TagonomyExecutionManager, directly or through Setup, subscribes to the
 * manager's events. Each NodeRun, Advanced or CurrentPath change rebuilds the headers and both
 * lists through UpdateListOptions. Taps go back to the manager: ProcessInput for tags,
 * ChangeCurrentPath for properties, and StepBack, FinishCurrentPath or FinishExecution for the
 * buttons. The list views bind to this control's TagonomyItems and GroupedProperties, so replacing
 * either backing collection needs a matching OnPropertyChanged call.
 */
using NORDEMEX.Infrastructure.Common;
using NORDEMEX.Infrastructure.Common.SL.Common;
using NORDEMEX.Infrastructure.HyperSemantic;
using NORDEMEX.SDK.Auto.Common;
using NORDEMEX.SDK.Auto.Common.Extensions;
using NORDEMEX.SDK.Mobile.Shared.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// Generic ListView that visualizes the current state of any given Tagonomy instance.
    /// </summary>
    public class VizList : ContentView
    {
        /// <summary>
        /// Font size for tag and property rows when neither the current node nor any ancestor on
        /// its default parent chain has a GUINodeElement.
        /// </summary>
        private readonly float DefaultListFontSize = 20f;
        /// <summary>
        /// Backing store for the TagonomyItems binding; it is either patched in place or replaced
        /// wholesale, and replacement must be followed by OnPropertyChanged("TagonomyItems").
        /// </summary>
        private ObservableCollection<TagonomyItem> listViewTagonomyItems = new ObservableCollection<TagonomyItem>();
        /// <summary>
        /// Backing store for the GroupedProperties binding; it is rebuilt on every update and
        /// re-announced with OnPropertyChanged("GroupedProperties").
        /// </summary>
        private ObservableCollection<PropertiesGroup> listViewPropertyItemGroups = new ObservableCollection<PropertiesGroup>();
        /// <summary>
        /// Instance handed once to the header control; ApplyChangesToHeader edits it in place
        /// rather than replacing it, because the control holds this reference.
        /// </summary>
        private ObservableCollection<HeaderItem> headerItems = new ObservableCollection<HeaderItem>();
        /// <summary>
        /// Group names the user has collapsed; the set outlives each rebuild of the property
        /// groups, so a group keeps its collapsed state when it reappears under the same name.
        /// </summary>
        private HashSet<string> collapsedPropertyGroups = new HashSet<string>();
        private List<PropertiesGroup> groupsToRemove = new List<PropertiesGroup>();
        private List<Tuple<int, PropertiesGroup>> groupsToInsert = new List<Tuple<int, PropertiesGroup>>();
        private List<TagonomyItem> propItemsToRemove = new List<TagonomyItem>();
        private List<Tuple<int, TagonomyItem>> propItemsToInsert = new List<Tuple<int, TagonomyItem>>();
        /// <summary>
        /// Scratch lists reused by ApplyChangesToHeader so each reconcile pass can gather removals
        /// and insertions before applying them, instead of changing a collection while enumerating
        /// it.
        /// </summary>
        private List<HeaderItem> itemsToRemove = new List<HeaderItem>();
        private List<Tuple<int, HeaderItem>> itemsToInsert = new List<Tuple<int, HeaderItem>>();
        private List<string> stepsToRemove = new List<string>();
        private List<Tuple<int, string>> stepsToInsert = new List<Tuple<int, string>>();

        private CustomListView tagonomyLV;
        private CustomListView propertiesLV;
        private HeaderControl headerControl;
        private Layout leftPanel;
        private Layout rightPanel;
        private Button buttonBack;
        private Button buttonBranchDone;
        private Button buttonDone;
        private Image buttonClose;

        public VizList()
        {
            IsClippedToBounds = true;
            EnablePropertiesDisplay = true;
            AllowDoneButton = true;

            // Properties list
            propertiesLV = new CustomListView();
            // Uneven rows let property cells size themselves; 44 is the fallback row height.
            propertiesLV.HasUnevenRows = true;
            propertiesLV.RowHeight = 44;
            propertiesLV.GroupHeaderTemplate = new DataTemplate(typeof(PropertyGroupHeaderCell));
            propertiesLV.ItemTemplate = new DataTemplate(typeof(PropertyCell));
            propertiesLV.BackgroundColor = Color.White;
            propertiesLV.IsGroupingEnabled = true;
            // Binding to this control, so the list's ItemsSource follows GroupedProperties each
            // time OnPropertyChanged raises that name.
            propertiesLV.BindingContext = this;
            propertiesLV.SetBinding(ListView.ItemsSourceProperty, "GroupedProperties");
            // Tapping a property row makes that row's path the manager's current path; the as-cast
            // drops anything that is not a TagonomyItem.
            propertiesLV.ItemTapped += (sender, e) =>
            {
                var tappedItem = e.Item as TagonomyItem;
                if (tappedItem != null)
                {
                    DisplayPropertyPath(tappedItem.Path);
                }
            };

            headerControl = new HeaderControl();
            headerControl.ItemsSource = headerItems;

            // Tag options list
            tagonomyLV = new CustomListView();
            tagonomyLV.BackgroundColor = Color.White;
            tagonomyLV.ItemTemplate = new DataTemplate(typeof(TagCell));
            tagonomyLV.BindingContext = this;
            tagonomyLV.SetBinding(ListView.ItemsSourceProperty, "TagonomyItems");
            // Tapping a tag option sends the leg's KeyCodeDelta to the manager, as if that key
            // code had been entered; the manager is captured at tap time.
            tagonomyLV.ItemTapped += (sender, e) =>
            {
                var manager = ObtainTagonomyManager();
                var item = (TagonomyItem)e.Item;
                if (manager == null || item == null)
                {
                    return;
                }

                // ProcessInput is queued on the main thread. Rows built for a leg whose target
                // node was not found have a null Node, so they are ignored here.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (item.Node != null && item.PathLeg != null)
                    {
                        manager.ProcessInput(item.PathLeg.KeyCodeDelta);
                    }
                });
            };
            // Clearing the selection right after it is made keeps rows from staying highlighted.
            // The clear raises ItemSelected again with null, which the early return absorbs.
            tagonomyLV.ItemSelected += (sender, e) =>
            {
                if (e.SelectedItem == null)
                {
                    return;
                }
                tagonomyLV.SelectedItem = null;
            };

            var propertiesHeader = new Label
            {
                XAlign = TextAlignment.Center,
                BackgroundColor = Color.Gray,
                Text = "Select Properties Below",
                TextColor = Color.White
            };
            rightPanel = new StackLayout
            {
                Spacing = 2,
                Orientation = StackOrientation.Vertical,
                Children = { propertiesHeader, propertiesLV }
            };

            // Back asks the manager to step back. Its visibility is set in
            // UpdateListOptionsTagonomy.
            buttonBack = new Button
            {
                Text = "Back",
                WidthRequest = 80,
                TextColor = Color.Black,
                BackgroundColor = Color.White,
                BorderColor = Color.Gray,
                BorderWidth = 1,
                BorderRadius = 0
            };
            buttonBack.Clicked += (sender, e) =>
            {
                var manager = TagonomyExecutionManager;
                if (manager != null)
                {
                    manager.StepBack();
                }
            };

            // Branch Done finishes only the current path, passing true to FinishCurrentPath. Its
            // caption is rewritten to "<first step name> Complete" whenever it is shown.
            buttonBranchDone = new Button
            {
                Text = "Branch Done",
                WidthRequest = 145,
                TextColor = Color.Black,
                BackgroundColor = Color.White,
                BorderColor = Color.Gray,
                BorderWidth = 1,
                BorderRadius = 0
            };
            buttonBranchDone.Clicked += (sender, e) =>
            {
                var manager = TagonomyExecutionManager;
                if (manager == null)
                {
                    return;
                }
                manager.FinishCurrentPath(true);
            };

            // Done finishes the whole execution; whether it shows depends on AllowDoneButton and
            // on the manager's state.
            buttonDone = new Button
            {
                Text = "Done",
                WidthRequest = 80,
                TextColor = Color.Black,
                BackgroundColor = Color.White,
                BorderColor = Color.Gray,
                BorderWidth = 1,
                BorderRadius = 0
            };
            buttonDone.Clicked += (sender, e) =>
            {
                var manager = TagonomyExecutionManager;
                if (manager != null)
                {
                    manager.FinishExecution();
                }
            };

            var buttonsPanel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { buttonBack, buttonBranchDone, buttonDone }
            };

            tagonomyLV.VerticalOptions = LayoutOptions.FillAndExpand;
            var tagsHeader = new Label
            {
                XAlign = TextAlignment.Center,
                BackgroundColor = Color.Gray,
                Text = "Select Tag Below",
                TextColor = Color.White
            };
            leftPanel = new StackLayout
            {
                Spacing = 2,
                Orientation = StackOrientation.Vertical,
                Children = { tagsHeader, tagonomyLV, buttonsPanel }
            };

            // Width of each side panel, evaluated by the layout constraints on every layout pass,
            // so EnablePropertiesDisplay is read at layout time, not at construction. On a tablet
            // both panels get half the width. On a phone with properties disabled, a parent width
            // of 800 gives the tag panel 800 and the properties panel 0.
            Func<RelativeLayout, bool, double> calculatePanelWidth = (parent, isPropertiesPanel) =>
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    return parent.Width / 2;
                }
                double width = EnablePropertiesDisplay ? parent.Width / 2 : isPropertiesPanel ? 0 : parent.Width;
                Console.WriteLine("isProperties:{0} width:{1}", isPropertiesPanel, width);
                return width;
            };

            var panelsLayout = new RelativeLayout();
            // Left panel holds the tag options and spans the full height at the origin.
            panelsLayout.Children.Add(leftPanel,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => calculatePanelWidth(parent, false)),
                Constraint.RelativeToParent(parent => parent.Height));
            // Right panel starts where the left panel ends; that is why its X constraint calls
            // calculatePanelWidth with false, and its width call uses true.
            panelsLayout.Children.Add(rightPanel,
                Constraint.RelativeToParent(parent => calculatePanelWidth(parent, false)),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => calculatePanelWidth(parent, true)),
                Constraint.RelativeToParent(parent => parent.Height));
            // Panels go in the star-sized second row, under the auto-sized header row.
            Grid.SetRow(panelsLayout, 1);

            var resourceNaming = DependencyService.Get<IResourceNaming>();
            // Device.OnPlatform picks its iOS, Android or Windows Phone argument, so the embedded
            // image name gets a platform-specific prefix, and none on Windows Phone, before
            // IResourceNaming formats it.
            var resourcePrefix = Device.OnPlatform("NORDEMEX.SDK.iOSUnified.Resources.Controls.VizList.", "NORDEMEX.SDK.Android.Resources.", string.Empty);
            var closeImageSource = ImageSource.FromResource(resourceNaming.FormatResourceName(resourcePrefix + "VizList_close.png"));
            buttonClose = new Image { Source = closeImageSource };
            buttonClose.HorizontalOptions = LayoutOptions.End;
            buttonClose.VerticalOptions = LayoutOptions.Start;
            buttonClose.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(_ => Close()) });
            // The close image is placed in row 0 over the header on iOS and Windows Phone, and in
            // row 1 on Android. End and Start options pin it to the top-right corner of its row.
            Grid.SetRow(buttonClose, Device.OnPlatform(0, 1, 0));

            // Children are added in order, so the close image is drawn above the header and panels
            // it overlaps.
            var mainGrid = new Grid
            {
                RowSpacing = 1,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                }
            };
            mainGrid.Children.Add(headerControl);
            mainGrid.Children.Add(panelsLayout);
            mainGrid.Children.Add(buttonClose);
            Content = mainGrid;
        }

        /// <summary>
        /// Occurs when the exector is changed.
        /// </summary>
        public event ManagerUpdateDelegate ManagerChanged;
        /// <summary>
        /// Occurs when tagonomy path execution is completed.
        /// </summary>
        public event UpdateDelegate Completed;

        /// <summary>
        /// When <value>true</value>; properties panel is visible.
        /// </summary>
        public bool EnablePropertiesDisplay { get; set; }
        /// <summary>
        /// Gets or sets whether the Done button is displayed at all times.
        /// </summary>
        public bool AllowDoneButton { get; set; }

        /// <summary>
        /// Gets or sets all tagonomies known to the list.
        /// </summary>
        public Tagonomy[] AllTagonomies { get; set; }

        /// <summary>
        /// Gets the current tagonomy loaded in the Manager; returns <value>null</value> if none.
        /// </summary>
        public Tagonomy Tagonomy
        {
            get
            {
                // Delegates to the manager's CurrentTagonomy, so this follows whatever tagonomy
                // the manager currently has loaded, not the one passed to Setup.
                var manager = ObtainTagonomyManager();
                return manager != null ? manager.CurrentTagonomy : null;
            }
        }

        private TagonomyExecutionManager tagonomyManager;
        /// <summary>
        /// Gets or sets the tagonomy manager.
        /// </summary>
        public TagonomyExecutionManager TagonomyExecutionManager
        {
            get { return tagonomyManager; }
            // Detaches every handler from the previous manager before attaching to the new one, so
            // a replaced manager can no longer drive this list. Assigning the same instance again
            // unsubscribes and resubscribes, leaving one subscription of each handler.
            set
            {
                var oldValue = tagonomyManager;

                if (tagonomyManager != null)
                {
                    tagonomyManager.NodeRun -= TagonomyManager_NodeRun;
                    tagonomyManager.Advanced -= TagonomyManager_Advanced;
                    tagonomyManager.NodeActionRunCompleted -= TagonomyManager_NodeActionRunCompleted;
                    tagonomyManager.PathFinished -= TagonomyManager_PathFinished;
                    tagonomyManager.Completed -= TagonomyManager_Completed;
                    tagonomyManager.PropertyChanged -= TagonomyManager_PropertyChanged;
                    tagonomyManager.OnReset -= TagonomyManager_OnReset;

                    tagonomyManager = null;
                }
                tagonomyManager = value;
                if (tagonomyManager != null)
                {
                    tagonomyManager.NodeRun += TagonomyManager_NodeRun;
                    tagonomyManager.Advanced += TagonomyManager_Advanced;
                    tagonomyManager.NodeActionRunCompleted += TagonomyManager_NodeActionRunCompleted;
                    tagonomyManager.PathFinished += TagonomyManager_PathFinished;
                    tagonomyManager.Completed += TagonomyManager_Completed;
                    tagonomyManager.PropertyChanged += TagonomyManager_PropertyChanged;
                    tagonomyManager.OnReset += TagonomyManager_OnReset;

                    // AllTagonomies is passed on only here, so it must be set before the manager
                    // is assigned for the manager to receive it.
                    tagonomyManager.ExternalTagonomies = AllTagonomies;
                }

                // Header entries belong to the previous manager's paths, so they are dropped; the
                // next UpdateListOptions builds them again.
                headerItems.Clear();

                // The delegate is copied to a local before the null check, so a handler removed on
                // another thread between the check and the call cannot cause a null invocation.
                // Subscribers receive the new manager first and the old one second.
                var safeHandler = ManagerChanged;
                if (safeHandler != null) safeHandler(this, value, oldValue);
            }
        }

        /// <summary>
        /// Only a change to CurrentPath triggers a refresh; other manager property changes are
        /// ignored.
        /// </summary>
        private void TagonomyManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPath")
            {
                UpdateListOptions(false);
            }
        }
        private void TagonomyManager_NodeRun(TagonomyExecutionManager manager, TagonomyNode node)
        {
            UpdateListOptions(false);
        }
        private void TagonomyManager_Advanced(TagonomyExecutionManager manager)
        {
            // Advanced refreshes with advanced set to true; NodeRun and CurrentPath changes pass
            // false.
            UpdateListOptions(true);
        }

        private void TagonomyManager_OnReset(TagonomyExecutionManager manager)
        {
        }

        /// <summary>
        /// After a path finishes, picks which outstanding visible property path to show next. Each
        /// query orders by Current_ManagerIndex and takes the last entry, which is the highest
        /// index. The first choice is the highest path that already has steps; failing that, the
        /// highest mandatory path; failing that, the highest path of any kind. If the set is empty,
        /// the current path is left as it is.
        /// </summary>
        private void TagonomyManager_PathFinished(TagonomyExecutionManager manager, TagonomyExecutionPath path)
        {
            if (manager == null)
            {
                return;
            }

            var newPath = manager.OutstandingVisiblePropertyPaths.OrderBy(it => it.Current_ManagerIndex)
                .Where(it => it.StepsCount > 0)
                .LastOrDefault();

            if (newPath == null)
            {
                newPath = manager.OutstandingVisiblePropertyPaths.OrderBy(it => it.Current_ManagerIndex)
                    .Where(it => it.IsMandatory)
                    .LastOrDefault();
            }
            if (newPath == null)
            {
                newPath = manager.OutstandingVisiblePropertyPaths.OrderBy(it => it.Current_ManagerIndex)
                    .LastOrDefault();
            }

            if (newPath != null)
                DisplayPropertyPath(newPath);
        }

        private void TagonomyManager_NodeActionRunCompleted(TagonomyExecutionManager manager, TagonomyNodeElementAction action)
        {
            if (manager.AllPendingPaths.Length == 0)
            {
                bool allNodesAreMandatoryActions = manager.CalculateElementActions()
                    .Count(it => it.State != TagonomyNodeElementAction.States.NotActionable) == 0;
            }
        }

        /// <summary>
        /// Relays the manager's Completed to this control's own Completed event; the execution
        /// result is not forwarded.
        /// </summary>
        private void TagonomyManager_Completed(TagonomyExecutionManager manager, TagonomyExecutionResult result)
        {
            var safeHandler = Completed;
            if (safeHandler != null) safeHandler(this);
        }



        /// <summary>
        /// Obtains the active/required tagonomy manager.
        /// </summary>
        /// <returns>TagonomyExecutionManager.</returns>
        public TagonomyExecutionManager ObtainTagonomyManager()
        {
            // Public hook used by every internal lookup of the manager; it currently returns the
            // TagonomyExecutionManager property.
            return TagonomyExecutionManager;
        }
        /// <summary>
        /// Does nothing without a manager or a path; otherwise it switches the manager's current
        /// path.
        /// </summary>
        private void DisplayPropertyPath(TagonomyExecutionPath path)
        {
            var tagonomyManager = TagonomyExecutionManager;
            if (tagonomyManager == null || path == null) return;

            var oldPath = tagonomyManager.CurrentPath;
            tagonomyManager.ChangeCurrentPath(path);
        }

        /// <summary>
        /// Updates list options, using specified tagonomy manager instance.
        /// </summary>
        /// <param name="manager">Manager.</param>
        /// <param name="advanced">If set to <c>true</c> when advanced.</param>
        public void UpdateListOptionsTagonomy(TagonomyExecutionManager manager, bool advanced)
        {
            // Requires a loaded tagonomy and returns early without one. It builds fresh tag items
            // from PendingSelectionLegs and property items from OutstandingVisiblePropertyPaths,
            // sets button visibility, then publishes both lists.
            var tagonomy = Tagonomy;
            if (tagonomy == null) return;
            var tagonomyItems = new List<TagonomyItem>();
            var propertyItems = new List<TagonomyItem>();

            float listFontSize = DefaultListFontSize;
            // Walks from the current path's current node up the default parent legs until a node
            // with a GUINodeElement is found. For example, if the current node has none but its
            // parent has FontSize 16, rows use 16. The walk stops at a node with no default parent
            // leg.
            var pivotNode = manager.CurrentPathCurrentNode;
            GUINodeElement nodeGUI = null;
            while (nodeGUI == null && pivotNode != null)
            {
                nodeGUI = pivotNode != null ? pivotNode.GetElement<GUINodeElement>() : null;
                if(nodeGUI == null)
                {
                    var parentLeg = tagonomy.GetNodeDefaultParentLeg(pivotNode.Id);
                    if(parentLeg != null)
                    {
                        pivotNode = tagonomy.GetNode(parentLeg.ParentNodeId);
                    }
                    else
                    {
                        pivotNode = null;
                    }
                }
                else
                {
                    pivotNode = null;
                }
            }
            if (nodeGUI != null)
            {
                listFontSize = nodeGUI.FontSize;
            }



            var isLastLevel = true;
            // One tag row per pending selection leg, in the manager's order. A leg whose target
            // node is not in the current tagonomy still gets a row, set up with a null node.
            foreach (var leg in manager.PendingSelectionLegs)
            {
                var childNode = manager.CurrentTagonomy.GetNode(leg.TargetNodeId);
                if (childNode != null)
                {
                    if(childNode.GetElementsCount(typeof(CheckStateLeafNodeElement)) == 0)
                    {
                        isLastLevel = false;
                    }

                    var tagItem = new TagonomyItem(manager)
                    {
                        BaseFontSize = (int)listFontSize
                    };
                    tagItem.SetupNode(childNode, leg);
                    tagonomyItems.Add(tagItem);
                }
                else
                {
                    var tagItem = new TagonomyItem(manager)
                    {
                        BaseFontSize = (int)listFontSize
                    };
                    tagItem.SetupNode(null, leg);
                    tagonomyItems.Add(tagItem);
                }
            }

            // True when any step of the current path has an action whose result is a checked
            // CheckStateLeafNodeElement result. This decides whether Branch Done appears while
            // selections are still pending.
            var showCheckboxToProgress = manager.CurrentPath != null && manager.CurrentPath.Steps.Any(it => it.Actions.Any(itAction => (itAction.Result is CheckStateLeafNodeElement.ElementUniformResult) && ((CheckStateLeafNodeElement.ElementUniformResult) itAction.Result).IsChecked));
            if (manager.PendingSelectionLegs.Length > 0)
            {
                this.buttonBranchDone.IsVisible = showCheckboxToProgress;
                if (buttonBranchDone.IsVisible)
                {
                    var text = string.Format("{0} Complete", (manager.CurrentPath != null && manager.CurrentPath.Steps.First() != null ? manager.CurrentPath.Steps.First().OptionalTargetNodeName : string.Empty));
                    buttonBranchDone.Text = text;
                }

                // Done is offered during selection only if some action on any path has a
                // TagonomyExecutionControlElement result in Done mode, and only when
                // AllowDoneButton is set.
                var allActions = manager.AllPaths.SelectMany(it => it.Steps).SelectMany(it => it.Actions).ToArray();
                var doneEnabled = allActions.Any(itAction => (itAction.Result is TagonomyExecutionControlElement.ElementUniformResult) && ((TagonomyExecutionControlElement.ElementUniformResult) itAction.Result).Mode == TagonomyExecutionControlElement.ControlModes.Done);
                this.buttonDone.IsVisible = AllowDoneButton && doneEnabled;
            }
            else
            {
                // With no pending legs left, Done depends only on AllowDoneButton, and Branch Done
                // is hidden.
                this.buttonDone.IsVisible = AllowDoneButton;
                this.buttonBranchDone.IsVisible = false;
            }

            if (EnablePropertiesDisplay && tagonomy != null)
            {
                // Property rows are built only when EnablePropertiesDisplay is set. Each
                // outstanding visible path gets a row rooted at its start node, through a
                // synthetic leg that carries only the start node id. Paths whose start node is not
                // found produce no row.
                foreach (var pendingPath in manager.OutstandingVisiblePropertyPaths)
                {
                    var tagItem = new TagonomyItem(manager)
                    {
                        BaseFontSize = (int)listFontSize
                    };

                    var startNode = pendingPath.GetStartNode(pendingPath.CurrentTagonomy);
                    if (startNode != null)
                    {
                        var leg = new PathNodeElement.Leg(null, null, startNode.Id);
                        tagItem.SetupProperty(pendingPath.IsMandatory, startNode, leg, pendingPath);
                        propertyItems.Add(tagItem);
                    }
                }
            }
            // Back appears if the current path has more than one step, or any path has finished,
            // or paths of either pending kind remain.
            var showBackButton = (manager.CurrentPath != null && manager.CurrentPath.StepsCount > 1) || manager.FinishedPaths.Count() > 0 || manager.PendingPathsCount > 0 || manager.PendingMainPaths.Length > 0;
            buttonBack.IsVisible = showBackButton;


            // New items alignment
            var iconOffset = tagonomyItems.Any(it => it.Icon != null) ? 25 : 0;
            var checkOffset = tagonomyItems.Any(it => it.IsCheckedIconVisible || it.IsUncheckedIconVisible) ? 25 : 0;
            foreach (var item in tagonomyItems)
            {
                item.IconColumnWidth = iconOffset;
                item.CheckColumnWidth = checkOffset;

                item.ArrowColumnWidth = item.IsPathPending ? 25 : 0;
            }

            // Apply new tag option items
            if (tagonomyItems.Select(it => it.Node?.Id).SequenceEqual(listViewTagonomyItems.Select(it => it.Node?.Id)))
            {
                for (int i = 0; i < tagonomyItems.Count; i++)
                {
                    if (
                        tagonomyItems[i].Background != listViewTagonomyItems[i].Background
                        || tagonomyItems[i].IsCheckedIconVisible != listViewTagonomyItems[i].IsCheckedIconVisible
                        || tagonomyItems[i].IsUncheckedIconVisible != listViewTagonomyItems[i].IsUncheckedIconVisible)
                    {
                        listViewTagonomyItems[i] = tagonomyItems[i];
                    }
                }
            }
            else
            {
                listViewTagonomyItems = new ObservableCollection<TagonomyItem>(tagonomyItems);
                OnPropertyChanged("TagonomyItems");
            }



            // New properties alignment
            var groups = new List<PropertiesGroup>();

            // Running counter across all groups, so every property row gets a distinct
            // KeyCodeDelta. For example, a group with two rows takes 0 and 1, and the next group
            // starts at 2.
            int collectiveIndex = 0;
            // One group per distinct OriginatingNodeId, in the order those ids first occur among
            // the property rows. The owning tagonomy is the first entry of AllTagonomies that
            // contains the node. Without AllTagonomies, or with no owner found, that id's rows are
            // left out of the list.
            foreach (var originatingNodeId in propertyItems.Where(it => it.Path != null).Select(it => it.Path.OriginatingNodeId).Distinct())
            {
                var ownerTagonomy = AllTagonomies != null ? AllTagonomies.Where(it => it.GetNode(originatingNodeId) != null).FirstOrDefault() : null;
                if (ownerTagonomy == null) continue;

                var groupPropertConnectionPathItems =
                    propertyItems.Where(
                        it => it.Path != null && it.Path.OriginatingNodeId == originatingNodeId);

                var originatingNode = ownerTagonomy.GetNode(originatingNodeId);

                var newGroupEntry = new PropertiesGroup()
               {
                   GroupName = originatingNode.Title + " Properties"
               };

                var notifier = (INotifyPropertyChanged)newGroupEntry;
                // Keeps collapsedPropertyGroups in step with the user expanding or collapsing this
                // group. The set is keyed by GroupName, so two origins whose nodes share a title
                // share one collapsed state.
                notifier.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(PropertiesGroup.IsExpanded))
                    {
                        var group = sender as PropertiesGroup;
                        if (group.IsExpanded)
                        {
                            if (collapsedPropertyGroups.Contains(group.GroupName))
                            {
                                collapsedPropertyGroups.Remove(group.GroupName);
                            }
                        }
                        else
                        {
                            collapsedPropertyGroups.Add(group.GroupName);
                        }
                    }
                };

                // Sorting on IsMandatory and then reversing puts mandatory rows first. Because
                // OrderBy is stable, rows with the same flag come out in the reverse of their
                // original order.
                foreach (var propItem in groupPropertConnectionPathItems.OrderBy(it => it.Path != null ? it.Path.IsMandatory : false).Reverse())
                {
                    propItem.PathLeg.KeyCodeDelta = collectiveIndex;
                    propItem.Update(); // in order to remove misc. numbers that should not get in the binding for keycode, we are resetting it to the intended for pathing value

                    ++collectiveIndex;
                    newGroupEntry.PropertyItems.Add(propItem);
                }
                // Restores the remembered collapsed state on the new group instance. This runs
                // after the rows are added, and the handler above is already attached, so it also
                // updates collapsedPropertyGroups.
                newGroupEntry.IsExpanded = !collapsedPropertyGroups.Contains(newGroupEntry.GroupName);
                groups.Add(newGroupEntry);
            }


            // Apply new properties
            listViewPropertyItemGroups = new ObservableCollection<PropertiesGroup>(groups);
            OnPropertyChanged("GroupedProperties");
        }


        /// <summary>
        /// Rebuilds the header strip first, then the option and property lists. With no manager,
        /// the tag options are emptied; the headers and property groups are left as they were.
        /// </summary>
        public void UpdateListOptions(bool advanced)
        {
            UpdateTraversedPathHeaders();

            var tagonomyManager = ObtainTagonomyManager();
            if (tagonomyManager == null)
            {
                listViewTagonomyItems.Clear();
                return;
            }

            UpdateListOptionsTagonomy(tagonomyManager, advanced);
        }
        /// <summary>
        /// Lays out header entries as a tree flattened into a list: paths with steps, taken in
        /// Current_ManagerIndex order. Root paths are appended, and each child is inserted right
        /// after its parent's entry. Children of one parent therefore come out in reverse: parent P
        /// with children C1 and C2 gives P,C1 and then P,C2,C1. Without a manager or a current
        /// path, the existing headers are kept.
        /// </summary>
        void UpdateTraversedPathHeaders()
        {
            var tagonomyManager = ObtainTagonomyManager();
            var currentPath = tagonomyManager != null ? tagonomyManager.CurrentPath : null;
            if (tagonomyManager == null || currentPath == null)
            {
                return;
            }

            var newHeaderItems = new List<HeaderItem>();

            var cycleQueue = tagonomyManager.AllPaths
                     .Where(it => it.StepsCount > 0)
                     .OrderBy(it => it.Current_ManagerIndex)
                     .ToList();

            var cycleCount = 0;
            // Each pass places every path whose parent already has an entry. Iterating a snapshot
            // allows removal from cycleQueue, and lets a child placed later in the same snapshot
            // follow its parent within one pass. The pass limit of 20 stops paths whose parent
            // never gets an entry, such as a parent with no steps, from looping forever; those
            // paths are logged and left out.
            while (cycleCount < 20 && cycleQueue.Count > 0)
            {
                foreach (var path in cycleQueue.ToArray())
                {
                    bool insertAtStart = path.Current_ParentPath == null;
                    int parentPathIndexInStepsQueue = newHeaderItems.Select(it => it.Path).ToList().IndexOf(path.Current_ParentPath);
                    HeaderItem hi = null;
                    if (insertAtStart)
                    {
                        hi = CreateHeaderItem(tagonomyManager, path);
                        newHeaderItems.Add(hi);
                    }
                    else if (parentPathIndexInStepsQueue > -1)
                    {
                        hi = CreateHeaderItem(tagonomyManager, path);
                        newHeaderItems.Insert(parentPathIndexInStepsQueue + 1, hi);
                    }
                    if(hi != null)
                        cycleQueue.Remove(path);
                }
                cycleCount++;
            }
            if(cycleQueue.Count>0)
            {
                Logger.Instance.Warning("VizListControlEx::UpdateTraversedPathHeaders() Path iteration procedura has failed to bind parent-child relations for all paths; some path may be unseen.");
            }

            ApplyChangesToHeader(newHeaderItems);
        }

        void ApplyPropertyChanges(List<PropertiesGroup> groups)
        {
            var oldItems = listViewPropertyItemGroups;
            var newItems = groups;

            // Apply changes to group-parent-level

            groupsToRemove.Clear();
            foreach (var oi in oldItems)
            {
                var originatingNodeId = oi.PropertyItems[0].Path.OriginatingNodeId;
                var contains = newItems.Any(ng => ng.PropertyItems[0].Path.OriginatingNodeId == originatingNodeId);
                if (!contains)
                {
                    groupsToRemove.Add(oi);
                }
            }
            foreach (var gItem in groupsToRemove)
            {
                oldItems.Remove(gItem);
            }

            groupsToInsert.Clear();
            for (int i2 = 0; i2 < newItems.Count; i2++)
            {
                var originatingNodeId = newItems[i2].PropertyItems[0].Path.OriginatingNodeId;
                var contains = oldItems.Any(og => og.PropertyItems[0].Path.OriginatingNodeId == originatingNodeId);
                if (!contains)
                {
                    groupsToInsert.Add(Tuple.Create(i2, newItems[i2]));
                }
            }
            foreach (var gItem in groupsToInsert)
            {
                oldItems.Insert(gItem.Item1, gItem.Item2);
            }

            if (oldItems.Count != newItems.Count)
            {
                Console.WriteLine();
            }

            Console.WriteLine("------------------");
            for (int i = 0; i < newItems.Count; i++)
            {
                var newParent = newItems[i];
                var oldParent = oldItems[i];
                Console.WriteLine(oldParent.GroupName + " " + newParent.GroupName);
                Console.WriteLine($"{oldParent.Count} {newParent.Count}");
                Console.WriteLine($"{oldParent.PropertyItems.Count} {newParent.PropertyItems.Count}");
                propItemsToRemove.Clear();
                foreach (var propItem in oldParent.PropertyItems)
                {
                    var contains = newParent.PropertyItems.Any(npi => npi.Node.Id == propItem.Node.Id);
                    if (!contains)
                    {
                        propItemsToRemove.Add(propItem);
                    }
                }
                foreach (var toRemove in propItemsToRemove)
                {
                    var success = oldParent.PropertyItems.Remove(toRemove);
                    if (!success)
                    {
                        Console.WriteLine();
                    }
                    else
                        Console.WriteLine($"[removed] \"{toRemove.Text}\" left:{oldParent.PropertyItems.Count}");
                }

                propItemsToInsert.Clear();
                for (int pi = 0; pi < newParent.PropertyItems.Count; pi++)
                {
                    var newPropItem = newParent.PropertyItems[pi];
                    var contains = oldParent.PropertyItems.Any(opi => opi.Node.Id == newPropItem.Node.Id);
                    if (!contains)
                    {
                        propItemsToInsert.Add(Tuple.Create(pi, newPropItem));
                    }
                }
                foreach (var inst in propItemsToInsert)
                {
                    Console.WriteLine($"[inserted] at {inst.Item1} \"{inst.Item2.Text}\"");
                    oldParent.PropertyItems.Insert(inst.Item1, inst.Item2);
                }

                if(newParent.PropertyItems.Count != oldParent.PropertyItems.Count)
                {
                    Console.WriteLine();
                }

                Console.WriteLine($"{oldParent.Count} {newParent.Count}");
                Console.WriteLine($"{oldParent.PropertyItems.Count} {newParent.PropertyItems.Count}");

                for (int ir = 0; ir < newParent.PropertyItems.Count; ir++)
                {
                    if (oldParent.PropertyItems[ir].ColorCodeBackground != newParent.PropertyItems[ir].ColorCodeBackground)
                    {
                        oldParent.PropertyItems[ir].ColorCodeBackground = newParent.PropertyItems[ir].ColorCodeBackground;
                    }
                }
            }
        }
        /// <summary>
        /// Reconciles the header collection the control is bound to against the freshly built list,
        /// keeping existing HeaderItem instances where the same Path is still present. Paths are
        /// compared with ==. After removals and inserts, position n in headerItems is treated as
        /// matching position n in newItems.
        /// </summary>
        void ApplyChangesToHeader(IList<HeaderItem> newItems)
        {
            // Erase obsolete items in MAIN COLLECTION
            itemsToRemove.Clear();
            foreach(var hi in headerItems)
            {
                var contains = newItems.Where(ni => ni.Path == hi.Path).FirstOrDefault() != null;
                if(!contains)
                {
                    itemsToRemove.Add(hi);
                }
            }
            foreach(var item in itemsToRemove)
            {
                headerItems.Remove(item);
            }

            // Populate MAIN COLLECTION items based on what was returned
            itemsToInsert.Clear();
            for(int n = 0; n < newItems.Count; n++)
            {
                var contains = headerItems.Where(hi => hi.Path == newItems[n].Path).FirstOrDefault() != null;
                if (!contains)
                {
                    itemsToInsert.Add(Tuple.Create(n, newItems[n]));
                }
            }
            foreach (var item in itemsToInsert)
            {
                headerItems.Insert(item.Item1, item.Item2);
            }

            // Reconcile inner items element WITHIN EACH HEADER ITEM
            for (int n = 0; n < newItems.Count; n++)
            {
                var newItem = newItems[n];
                var mainItem = headerItems[n];

                stepsToRemove.Clear();
                foreach (var stepHeader in mainItem.PathElements)
                {
                    var contains = newItem.PathElements.IndexOf(stepHeader) >= 0;
                    if(!contains)
                    {
                        stepsToRemove.Add(stepHeader);
                    }
                }
                foreach(var stepHeader in stepsToRemove)
                {
                    mainItem.PathElements.Remove(stepHeader);
                }

                stepsToInsert.Clear();
                for(int s = 0; s < newItem.PathElements.Count; s++)
                {
                    var contains = mainItem.PathElements.IndexOf(newItem.PathElements[s]) >= 0;
                    if(!contains)
                    {
                        stepsToInsert.Add(Tuple.Create(s, newItem.PathElements[s]));
                    }
                }
                foreach(var step in stepsToInsert)
                {
                    mainItem.PathElements.Insert(step.Item1, step.Item2);
                }

                if (newItems[n].BgColor != headerItems[n].BgColor)
                {
                    headerItems[n].BgColor = newItems[n].BgColor;
                }
            }
        }

        /// <summary>
        /// Builds a detached header entry for a path. Its indent is 20 per ancestor path, so a
        /// grandchild path is offset 40. The current path, complete paths and all others each get
        /// their own background color.
        /// </summary>
        private HeaderItem CreateHeaderItem(TagonomyExecutionManager manager, TagonomyExecutionPath path) {

            int depth = 0;
            var pivotPath = path.Current_ParentPath;
            while (pivotPath != null)
            {
                pivotPath = pivotPath.Current_ParentPath;
                depth++;
            }

            var newItem = new HeaderItem(path);

            newItem.Offset = depth * 20;

            if (manager.CurrentPath == path)
                newItem.BgColor = Color.FromHex("FFFFCC68");
            else if (path.IsComplete)
                newItem.BgColor = Color.FromHex("66EEFFEE");
            else
                newItem.BgColor = Color.FromHex("D9FFEEEE");

            newItem.PathElements.Clear();
            // Only steps with a target node name contribute to the header; unnamed steps are
            // skipped.
            foreach (var step in path.Steps)
            {
                if (step.OptionalTargetNodeName != null)
                    newItem.PathElements.Add(step.OptionalTargetNodeName);
            }
            return newItem;
        }

        /// <summary>
        /// Gets the properties list.
        /// </summary>
        /// <value>The properties list.</value>
        public ObservableCollection<PropertiesGroup> GroupedProperties
        {
            get
            {
                return listViewPropertyItemGroups;
            }
        }
        /// <summary>
        /// Gets the tag list.
        /// </summary>
        /// <value>The tag list.</value>
        public ObservableCollection<TagonomyItem> TagonomyItems
        {
            get
            {
                return listViewTagonomyItems;
            }
        }

        /// <summary>
        /// Instantiates the tagonomy manager, rendering this list operational.
        /// </summary>
        /// <param name="tagonomy">The tagonomy.</param>
        public void Setup(Tagonomy tagonomy)
        {
            // The manager is cleared first so the old one is detached even when tagonomy is null.
            // A new manager is then created for a non-null tagonomy, which runs the setter's
            // subscription and ManagerChanged logic.
            TagonomyExecutionManager = null;
            if (tagonomy != null)
            {
                TagonomyExecutionManager = new TagonomyExecutionManager(tagonomy);
            }
        }
        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear(bool resetManager = true)
        {
            // Optionally resets the current manager with autoLoadPendingPath set to false before
            // detaching it, so the manager is left in its default state.
            if(resetManager)
            {
                ResetManager(false);
            }
            Setup(null);
            this.TagonomyExecutionManager = null;
        }
        /// <summary>
        /// Sets the state of the execution manager to default.
        /// </summary>
        public void ResetManager(bool autoLoadPendingPath)
        {
            var tagonomyManager = ObtainTagonomyManager();
            if (tagonomyManager != null)
            {
                // The flag is passed straight to the manager's Reset.
                tagonomyManager.Reset(autoLoadPendingPath);
            }
        }
        /// <summary>
        /// Occurs when on close button tap.
        /// </summary>
        public event EventHandler Closed;
        /// <summary>
        /// Raised by the close image's tap gesture; the control does not hide itself, so
        /// subscribers decide what closing means.
        /// </summary>
        void Close()
        {
            var safeHandler = Closed;
            if (safeHandler != null) safeHandler(this, EventArgs.Empty);
        }
        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName)
        {
            // triggers the propagation versus the outside content panel
            if (propertyName == BackgroundColorProperty.PropertyName)
            {
                // A BackgroundColor change is copied onto the content grid and is not passed to
                // the base implementation. Every other name, including TagonomyItems and
                // GroupedProperties, goes to the base call, which is what makes the bound list
                // views read their source again.
                if (Content != null)
                    Content.BackgroundColor = this.BackgroundColor;
            }
            else
                base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Signature of ManagerChanged: the control, then the newly assigned manager, then the one
        /// it replaced; either manager may be null.
        /// </summary>
        public delegate void ManagerUpdateDelegate(VizList control, TagonomyExecutionManager newManager, TagonomyExecutionManager oldManager);
        /// <summary>
        /// Signature of Completed, carrying only the control that raised it.
        /// </summary>
        public delegate void UpdateDelegate(VizList control);
    }
}
