/*
 * A Node that also carries its own list of child nodes, separate from the GraphNode links.
 */
using System.Collections.Generic;

namespace zalbeLia.SignalPathGraph
{
    public class SuperNode : Node
    {
        public List<Node> children = new List<Node>();
    }
}
