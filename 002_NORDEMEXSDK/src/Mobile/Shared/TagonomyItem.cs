/*
 * A bindable row model for a tagonomy list in a Xamarin.Forms view. The setup methods store a
 * node, path leg, path and action, then call Update, which works out the text, font size, icon,
 * check marks and pending flag from them. The check state starts from the node's default and can
 * be overridden by a matching action result in the manager's current pending step. Only the three
 * column-width properties raise PropertyChanged; values set by Update do not.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using NORDEMEX.Infrastructure.HyperSemantic;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public class TagonomyItem : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all items; SetupNode switches a leaf's Foreground to the second colour.
        /// </summary>
        static Color _defaultForeground = Color.Black;
        static Color _leafForeground = Color.Purple;

        /// <summary>
        /// Update reads Manager.CurrentPathPendingStep whenever the node has a check-state element,
        /// so the manager must be set by then. FontSize starts at BaseFontSize, 22.
        /// </summary>
        public TagonomyItem(TagonomyExecutionManager manager)
        {
            Manager = manager;
            IsCheckedIconVisible = false;
            IsUncheckedIconVisible = false;
            IsPathPending = false;
            BaseFontSize = 22;
            FontSize = BaseFontSize;
            Foreground = _defaultForeground;
        }

        public TagonomyNode Node { get; private set; }
        public PathNodeElement.Leg PathLeg { get; set; }
        public TagonomyNodeElementAction Action { get; set; }
        public Color Foreground { get; set; }
        public Color ColorCodeBackground { get; set; }
        public Color Background { get; set; }
        public string Text { get; private set; }
        public int FontSize { get; private set; }
        public int BaseFontSize { get; set; }
        public int DigitDelta { get; set; }
        public TagonomyExecutionPath Path { get; set; }
        public bool IsCheckedIconVisible { get; set; }
        public bool IsUncheckedIconVisible { get; set; }
        public bool IsPathPending { get; set; }
        public ImageSource Icon { get; set; }
        public bool IsProperty { get; set; }

        double _checkColumnWidth;
        /// <summary>
        /// Setting this width raises PropertyChanged, so bound column layouts refresh when it
        /// changes.
        /// </summary>
        public double CheckColumnWidth
        {
            get
            {
                return _checkColumnWidth;
            }
            set
            {
                _checkColumnWidth = value;
                RaisePropertyChanged();
            }
        }

        double _iconColumnWidth;
        public double IconColumnWidth
        {
            get
            {
                return _iconColumnWidth;
            }
            set
            {
                _iconColumnWidth = value;
                RaisePropertyChanged();
            }
        }

        double _arrowColumnWidth;
        public double ArrowColumnWidth
        {
            get
            {
                return _arrowColumnWidth;
            }
            set
            {
                _arrowColumnWidth = value;
                RaisePropertyChanged();
            }
        }


        public TagonomyExecutionManager Manager { get; private set; }

        /// <summary>
        /// Setting IsProperty makes Update draw this row two points smaller than BaseFontSize. The
        /// mandatory flag picks one of two fixed colour-code backgrounds.
        /// </summary>
        public void SetupProperty(bool isMandatory, TagonomyNode node, PathNodeElement.Leg pathLeg, TagonomyExecutionPath path = null, TagonomyNodeElementAction action = null)
        {
            IsProperty = true;
            Path = path;
            PathLeg = pathLeg;
            Node = node;
            Action = action;

            if (isMandatory)
            {
                ColorCodeBackground = Color.FromRgb(174, 223, 108);
            }
            else
            {
                ColorCodeBackground = Color.FromRgb(111, 168, 220);
            }

            Update();
        }

        /// <summary>
        /// Foreground is changed only for leaf nodes; a non-leaf keeps its current Foreground, the
        /// default unless set before.
        /// </summary>
        public void SetupNode(TagonomyNode node, PathNodeElement.Leg pathLeg, TagonomyExecutionPath path = null, TagonomyNodeElementAction action = null)
        {
            Path = path;
            PathLeg = pathLeg;
            Node = node;
            Action = action;

            if (Node != null && Node.IsLeaf)
            {
                Foreground = _leafForeground;
            }

            Update();
        }

        /// <summary>
        /// Text is chosen in order: a placeholder when Node is null, the node title when PathLeg is
        /// set, otherwise the path's string. If a node has neither leg nor path, Text keeps its old
        /// value.
        /// </summary>
        public void Update()
        {
            if (Node == null)
            {
                Text = "*Unknown Node*";
            }
            else if (PathLeg != null)
            {
                // DigitDelta is refreshed only on the path-leg branch.
                DigitDelta = PathLeg.KeyCodeDelta;
                Text = Node.Title;
            }
            else if (Path != null)
            {
                Text = Path.ToString();
            }

            // With the default BaseFontSize of 22, a property row gets 20 and a node row 22.
            FontSize = IsProperty ? BaseFontSize - 2 : BaseFontSize;


            if (Node != null)
            {
                IconNodeElement iconElement = Node.GetElement<IconNodeElement>();
                if (iconElement != null && iconElement.IconData != null)
                {
                    // The factory opens a new MemoryStream over the same byte array each time the
                    // image source is read.
                    Icon = ImageSource.FromStream(() =>
                    {
                        return new MemoryStream(iconElement.IconData);
                    });
                }
                CheckStateLeafNodeElement checkStateNodeElement = Node.GetElement<CheckStateLeafNodeElement>();
                if (checkStateNodeElement != null)
                {
                    bool checkState = checkStateNodeElement.DefaultCheckState;
                    var pendingStep = Manager.CurrentPathPendingStep;
                    if (pendingStep != null)
                    {
                        // An action belongs to this node when its NodeElementId equals the Id of
                        // any of the node's elements. The first such action whose result is a
                        // uniform check result decides the state.
                        var anyCheckStageAction = pendingStep.Actions.Where(it => Node.ElementsArray.Any(element => element.Id == it.NodeElementId))
                            .FirstOrDefault(it => it.Result is CheckStateLeafNodeElement.ElementUniformResult);
                        if (anyCheckStageAction != null)
                        {
                            checkState = ((CheckStateLeafNodeElement.ElementUniformResult)anyCheckStageAction.Result).IsChecked;
                        }
                    }
                    // A checked row gets a translucent tint and the checked icon; an unchecked row
                    // is transparent and shows the unchecked icon.
                    if (checkState)
                    {
                        Background = Color.FromRgba(199, 239, 122, 125);
                        IsCheckedIconVisible = true;
                        IsUncheckedIconVisible = false;
                    }
                    else
                    {
                        Background = Color.Transparent;
                        IsCheckedIconVisible = false;
                        IsUncheckedIconVisible = true;
                    }
                }

                // Checked rows are never pending; otherwise a non-leaf is pending. For nodes
                // without a check-state element, the flags from earlier calls still apply.
                if (IsCheckedIconVisible)
                {
                    IsPathPending = false;
                }
                else
                {
                    IsPathPending = !Node.IsLeaf;
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises the event
        /// for itself.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string name = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
