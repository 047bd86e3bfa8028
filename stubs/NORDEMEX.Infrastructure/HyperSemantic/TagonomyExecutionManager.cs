// Stands in for the SDK maker's infrastructure library: the walk through a tagonomy, driven by the
// key codes of the legs chosen, recorded as paths of steps.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NORDEMEX.Infrastructure.HyperSemantic
{
    public class TagonomyNodeElementAction
    {
        public enum States { Actionable, NotActionable }

        internal TagonomyNodeElementAction(Guid nodeElementId)
        {
            NodeElementId = nodeElementId;
        }

        public Guid NodeElementId { get; }
        public States State { get; internal set; }
        public object Result { get; internal set; }
    }

    /// <summary>
    /// One node reached on a path, with the actions taken on its children's elements there.
    /// </summary>
    public class TagonomyExecutionStep
    {
        internal TagonomyExecutionStep(TagonomyNode node)
        {
            Node = node;
        }

        internal TagonomyNode Node { get; }
        public string OptionalTargetNodeName { get { return Node.Title; } }
        public List<TagonomyNodeElementAction> Actions { get; } = new List<TagonomyNodeElementAction>();
    }

    /// <summary>
    /// The main path starts at the root; a property path starts at a node that a property leg of
    /// its originating node leads to, and has no steps until it is first made current.
    /// </summary>
    public class TagonomyExecutionPath
    {
        internal TagonomyExecutionPath(int managerIndex, Tagonomy tagonomy, Guid startNodeId, Guid originatingNodeId,
            bool isMandatory, TagonomyExecutionPath parentPath, TagonomyExecutionStep spawningStep)
        {
            Current_ManagerIndex = managerIndex;
            CurrentTagonomy = tagonomy;
            StartNodeId = startNodeId;
            OriginatingNodeId = originatingNodeId;
            IsMandatory = isMandatory;
            Current_ParentPath = parentPath;
            SpawningStep = spawningStep;
        }

        public int Current_ManagerIndex { get; }
        public Tagonomy CurrentTagonomy { get; }
        public Guid OriginatingNodeId { get; }
        public bool IsMandatory { get; }
        public TagonomyExecutionPath Current_ParentPath { get; }
        public bool IsComplete { get; internal set; }
        public List<TagonomyExecutionStep> Steps { get; } = new List<TagonomyExecutionStep>();
        internal Guid StartNodeId { get; }
        internal TagonomyExecutionStep SpawningStep { get; }

        public int StepsCount
        {
            get { return Steps.Count; }
        }

        public TagonomyNode GetStartNode(Tagonomy tagonomy)
        {
            return tagonomy != null ? tagonomy.GetNode(StartNodeId) : null;
        }

        public override string ToString()
        {
            return string.Join(" / ", Steps.Select(s => s.OptionalTargetNodeName));
        }
    }

    public class TagonomyExecutionResult
    {
        internal TagonomyExecutionResult(TagonomyExecutionPath[] paths)
        {
            Paths = paths;
        }

        public TagonomyExecutionPath[] Paths { get; }
    }

    /// <summary>
    /// ProcessInput(n) chooses leg n of the current node: a check box node toggles, a control node
    /// records its mode, any other node is added as a step; reaching a leaf finishes the path.
    /// </summary>
    public class TagonomyExecutionManager : INotifyPropertyChanged
    {
        readonly List<TagonomyExecutionPath> paths = new List<TagonomyExecutionPath>();
        TagonomyExecutionPath currentPath;
        int pathsCreated;

        public TagonomyExecutionManager(Tagonomy tagonomy)
        {
            CurrentTagonomy = tagonomy;
            Reset(true);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event Action<TagonomyExecutionManager, TagonomyNode> NodeRun;
        public event Action<TagonomyExecutionManager> Advanced;
        public event Action<TagonomyExecutionManager, TagonomyNodeElementAction> NodeActionRunCompleted;
        public event Action<TagonomyExecutionManager, TagonomyExecutionPath> PathFinished;
        public event Action<TagonomyExecutionManager, TagonomyExecutionResult> Completed;
        public event Action<TagonomyExecutionManager> OnReset;

        public Tagonomy[] ExternalTagonomies { get; set; }
        public Tagonomy CurrentTagonomy { get; }

        public TagonomyExecutionPath CurrentPath
        {
            get { return currentPath; }
            private set
            {
                currentPath = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentPath)));
            }
        }

        public TagonomyExecutionStep CurrentPathPendingStep
        {
            get { return CurrentPath != null ? CurrentPath.Steps.LastOrDefault() : null; }
        }

        public TagonomyNode CurrentPathCurrentNode
        {
            get { return CurrentPathPendingStep != null ? CurrentPathPendingStep.Node : null; }
        }

        public PathNodeElement.Leg[] PendingSelectionLegs
        {
            get
            {
                var node = CurrentPathCurrentNode;
                return node == null || CurrentPath.IsComplete ? new PathNodeElement.Leg[0] : node.SelectionLegs.ToArray();
            }
        }

        public IEnumerable<TagonomyExecutionPath> AllPaths { get { return paths.ToArray(); } }
        public IEnumerable<TagonomyExecutionPath> FinishedPaths { get { return paths.Where(p => p.IsComplete).ToArray(); } }
        public TagonomyExecutionPath[] AllPendingPaths { get { return paths.Where(p => !p.IsComplete).ToArray(); } }
        public TagonomyExecutionPath[] PendingMainPaths { get { return paths.Where(p => !p.IsComplete && p.Current_ParentPath == null && p != CurrentPath).ToArray(); } }
        public int PendingPathsCount { get { return paths.Count(p => !p.IsComplete && p != CurrentPath); } }
        public IEnumerable<TagonomyExecutionPath> OutstandingVisiblePropertyPaths { get { return paths.Where(p => !p.IsComplete && p.Current_ParentPath != null).ToArray(); } }

        public void ProcessInput(int keyCode)
        {
            var leg = PendingSelectionLegs.FirstOrDefault(l => l.KeyCodeDelta == keyCode);
            var node = leg != null ? FindNode(leg.TargetNodeId) : null;
            if (node == null)
                return;

            var check = node.GetElement<CheckStateLeafNodeElement>();
            var control = node.GetElement<TagonomyExecutionControlElement>();
            if (check != null || control != null)
            {
                var element = (TagonomyNodeElement)check ?? control;
                var step = CurrentPathPendingStep;
                var action = step.Actions.FirstOrDefault(a => a.NodeElementId == element.Id);
                if (action == null)
                    step.Actions.Add(action = new TagonomyNodeElementAction(element.Id));
                var checkResult = action.Result as CheckStateLeafNodeElement.ElementUniformResult;
                action.Result = check != null
                    ? new CheckStateLeafNodeElement.ElementUniformResult { IsChecked = !(checkResult != null ? checkResult.IsChecked : check.DefaultCheckState) }
                    : (object)new TagonomyExecutionControlElement.ElementUniformResult { Mode = control.Mode };
                NodeActionRunCompleted?.Invoke(this, action);
                NodeRun?.Invoke(this, node);
                return;
            }

            AddStep(CurrentPath, node);
            Advanced?.Invoke(this);
            if (node.IsLeaf)
                FinishCurrentPath(true);
        }

        /// <summary>
        /// Drops the last step (and the property paths it opened); on a path's first step goes
        /// back to the parent path, or reopens the last finished path.
        /// </summary>
        public void StepBack()
        {
            var path = CurrentPath;
            if (path == null)
                return;
            if (path.StepsCount > 1)
            {
                var step = path.Steps[path.StepsCount - 1];
                path.Steps.Remove(step);
                path.IsComplete = false;
                paths.RemoveAll(p => OpenedBy(p, step));
                NodeRun?.Invoke(this, CurrentPathCurrentNode);
                return;
            }
            var previous = path.Current_ParentPath ?? FinishedPaths.LastOrDefault(p => p != path);
            if (previous != null)
            {
                previous.IsComplete = false;
                ChangeCurrentPath(previous);
            }
        }

        /// <summary>
        /// Marks the current path complete; with loadNextPendingPath, unless a PathFinished handler
        /// chose another path, goes on with the parent path or the first pending one.
        /// </summary>
        public void FinishCurrentPath(bool loadNextPendingPath)
        {
            var path = CurrentPath;
            if (path == null)
                return;
            path.IsComplete = true;
            PathFinished?.Invoke(this, path);
            if (loadNextPendingPath && CurrentPath == path)
            {
                var parent = path.Current_ParentPath;
                ChangeCurrentPath(parent != null && !parent.IsComplete ? parent : AllPendingPaths.FirstOrDefault() ?? path);
            }
        }

        public void FinishExecution()
        {
            foreach (var path in paths)
                path.IsComplete = true;
            Completed?.Invoke(this, new TagonomyExecutionResult(paths.ToArray()));
        }

        public void ChangeCurrentPath(TagonomyExecutionPath path)
        {
            if (!paths.Contains(path))
                return;
            if (path.StepsCount == 0)
            {
                var start = path.GetStartNode(path.CurrentTagonomy);
                if (start == null)
                    return;
                AddStep(path, start);
            }
            CurrentPath = path;
        }

        /// <summary>
        /// The actions the current choices offer: check boxes and controls are actionable.
        /// </summary>
        public IEnumerable<TagonomyNodeElementAction> CalculateElementActions()
        {
            return PendingSelectionLegs.Select(l => FindNode(l.TargetNodeId)).Where(n => n != null).SelectMany(n => n.ElementsArray)
                .Select(e => new TagonomyNodeElementAction(e.Id)
                {
                    State = e is CheckStateLeafNodeElement || e is TagonomyExecutionControlElement ? TagonomyNodeElementAction.States.Actionable : TagonomyNodeElementAction.States.NotActionable
                }).ToArray();
        }

        /// <summary>
        /// Drops every path and opens a new main path at the root, made current when
        /// autoLoadPendingPath is set.
        /// </summary>
        public void Reset(bool autoLoadPendingPath)
        {
            paths.Clear();
            var root = CurrentTagonomy.Root;
            var mainPath = new TagonomyExecutionPath(pathsCreated++, CurrentTagonomy, root.Id, root.Id, true, null, null);
            paths.Add(mainPath);
            OnReset?.Invoke(this);
            if (autoLoadPendingPath)
                ChangeCurrentPath(mainPath);
            else
                CurrentPath = null;
        }

        void AddStep(TagonomyExecutionPath path, TagonomyNode node)
        {
            var step = new TagonomyExecutionStep(node);
            path.Steps.Add(step);
            foreach (var element in node.ElementsArray.OfType<PathNodeElement>().Where(e => e.IsProperty))
                foreach (var leg in element.Legs)
                {
                    var tagonomy = FindTagonomy(leg.TargetNodeId);
                    if (tagonomy != null)
                        paths.Add(new TagonomyExecutionPath(pathsCreated++, tagonomy, leg.TargetNodeId, node.Id, element.IsMandatory, path, step));
                }
        }

        static bool OpenedBy(TagonomyExecutionPath path, TagonomyExecutionStep step)
        {
            for (; path != null; path = path.Current_ParentPath)
                if (path.SpawningStep == step)
                    return true;
            return false;
        }

        /// <summary>
        /// The current path's tagonomy first, then this manager's, then the external ones.
        /// </summary>
        Tagonomy FindTagonomy(Guid nodeId)
        {
            return new[] { CurrentPath != null ? CurrentPath.CurrentTagonomy : null, CurrentTagonomy }
                .Concat(ExternalTagonomies ?? new Tagonomy[0])
                .FirstOrDefault(t => t != null && t.GetNode(nodeId) != null);
        }

        TagonomyNode FindNode(Guid nodeId)
        {
            var tagonomy = FindTagonomy(nodeId);
            return tagonomy != null ? tagonomy.GetNode(nodeId) : null;
        }
    }
}
