// Stands in for the SDK maker's infrastructure library: the tag tree ("tagonomy"), its nodes and
// their elements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDEMEX.Infrastructure.HyperSemantic
{
    /// <summary>
    /// A tree of nodes joined by the legs of their path elements; the first node is the root.
    /// </summary>
    public class Tagonomy
    {
        readonly Dictionary<Guid, TagonomyNode> nodes = new Dictionary<Guid, TagonomyNode>();

        public Tagonomy(TagonomyNode root, params TagonomyNode[] nodes)
        {
            Root = root;
            foreach (var node in new[] { root }.Concat(nodes))
            {
                this.nodes[node.Id] = node;
                foreach (var leg in node.ElementsArray.OfType<PathNodeElement>().SelectMany(e => e.Legs))
                    leg.ParentNodeId = node.Id;
            }
        }

        public TagonomyNode Root { get; }

        public TagonomyNode GetNode(Guid? id)
        {
            TagonomyNode node;
            return id != null && nodes.TryGetValue(id.Value, out node) ? node : null;
        }

        /// <summary>
        /// The first selection leg that leads to the node; null for the root.
        /// </summary>
        public PathNodeElement.Leg GetNodeDefaultParentLeg(Guid id)
        {
            return nodes.Values.SelectMany(n => n.SelectionLegs).FirstOrDefault(l => l.TargetNodeId == id);
        }
    }

    public class TagonomyNode
    {
        public TagonomyNode(string title, params TagonomyNodeElement[] elements)
        {
            Id = Guid.NewGuid();
            Title = title;
            ElementsArray = elements;
        }

        public Guid Id { get; }
        public string Title { get; }
        public TagonomyNodeElement[] ElementsArray { get; }

        /// <summary>
        /// A leaf offers no legs to choose from.
        /// </summary>
        public bool IsLeaf
        {
            get { return !SelectionLegs.Any(); }
        }

        internal IEnumerable<PathNodeElement.Leg> SelectionLegs
        {
            get { return ElementsArray.OfType<PathNodeElement>().Where(e => !e.IsProperty).SelectMany(e => e.Legs); }
        }

        public T GetElement<T>() where T : TagonomyNodeElement
        {
            return ElementsArray.OfType<T>().FirstOrDefault();
        }

        public int GetElementsCount(Type elementType)
        {
            return ElementsArray.Count(elementType.IsInstanceOfType);
        }
    }

    public abstract class TagonomyNodeElement
    {
        public Guid Id { get; } = Guid.NewGuid();
    }

    public class GUINodeElement : TagonomyNodeElement
    {
        public float FontSize { get; set; }
    }

    public class IconNodeElement : TagonomyNodeElement
    {
        public byte[] IconData { get; set; }
    }

    /// <summary>
    /// Makes its node a check box: choosing the node toggles it instead of advancing.
    /// </summary>
    public class CheckStateLeafNodeElement : TagonomyNodeElement
    {
        public bool DefaultCheckState { get; set; }

        public class ElementUniformResult
        {
            public bool IsChecked { get; set; }
        }
    }

    /// <summary>
    /// Makes its node a control of the execution (e.g. Done) instead of a tag.
    /// </summary>
    public class TagonomyExecutionControlElement : TagonomyNodeElement
    {
        public enum ControlModes { Done }

        public ControlModes Mode { get; set; }

        public class ElementUniformResult
        {
            public ControlModes Mode { get; set; }
        }
    }

    /// <summary>
    /// The legs from its node to the given nodes; leg n is chosen with key code n. A property
    /// element instead opens one property path per leg when its node is reached.
    /// </summary>
    public class PathNodeElement : TagonomyNodeElement
    {
        public PathNodeElement(params TagonomyNode[] targets)
        {
            Legs = targets.Select((t, i) => new Leg(null, this, t.Id) { KeyCodeDelta = i }).ToArray();
        }

        public bool IsProperty { get; set; }
        public bool IsMandatory { get; set; }
        public Leg[] Legs { get; }

        public class Leg
        {
            public Leg(Guid? parentNodeId, PathNodeElement element, Guid targetNodeId)
            {
                ParentNodeId = parentNodeId;
                Element = element;
                TargetNodeId = targetNodeId;
            }

            public Guid? ParentNodeId { get; internal set; }
            public PathNodeElement Element { get; }
            public Guid TargetNodeId { get; }
            public int KeyCodeDelta { get; set; }
        }
    }
}
