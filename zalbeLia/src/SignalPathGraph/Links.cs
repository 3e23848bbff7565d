/*
 * Stores a signal-path graph as a flat list of links, each pointing From a child To its parent.
 * Node sets, roots and children are recomputed from that list on every call. Static helpers walk
 * the list recursively to measure a subtree or cut out a subgraph. Nodes compare by reference,
 * since Node does not override Equals.
 */
using System;
using System.Collections.Generic;

namespace zalbeLia.SignalPathGraph
{
    public class Link<NodeType>
    {
        public NodeType To;
        public NodeType From;
    }

    public class GraphNode
    {



        public List<Link<Node>> Links = new List<Link<Node>>();

        /// <summary>
        /// A root is any node that is never the From of a link with a non-null To. A link whose To
        /// was cut away leaves its From as a root.
        /// </summary>
        public List<Node> GetRootNodes()
        {

            List<Node> roots = GetAllNodes();

            foreach (Link<Node> l in Links)
            {
                if (l.To != null && roots.Contains(l.From))
                {
                    roots.Remove(l.From);
                }
            }

            return roots;
        }

        public List<Node> GetAllNodes()
        {

            // The dictionary removes duplicates, since one node can appear in many links, and null
            // ends are skipped.
            Dictionary<Node, bool> nodesDictionary = new Dictionary<Node, bool> ();

            foreach (Link<Node> l in Links)
            {
                if (l.From != null)
                {
                    nodesDictionary[l.From] = true;
                }
                if (l.To != null)
                {
                    nodesDictionary[l.To] = true;
                }

            }

            List<Node> nodes = new List<Node>();
            foreach (Node nd in nodesDictionary.Keys)
            {
                nodes.Add(nd);
            }
            return nodes;
        }

        public List<Node> GetChildren(Node n)
        {
            List<Node> children = new List<Node>();
            foreach (Link<Node> l in Links)
            {
                Node to = l.To;
                // Null From values are kept, so a link whose child was cut away shows up as a null
                // child.
                if (to != null && to.Equals(n))
                {
                    children.Add(l.From);
                }
            }
            return children;
        }


        /// <summary>
        /// Returns the largest child count found anywhere in the subtree, at least 1. For A with
        /// children B and C, where B has D, E and F, this gives max(2, 3, 1) = 3. The recursion
        /// keeps no visited set, so the links must not form a cycle.
        /// </summary>
        public static int GetSubtreeMaxWidth(GraphNode graphNode, Node s)
        {

            int maxWidth = Math.Max(1, graphNode.GetChildren(s).Count);

            foreach (Node p in graphNode.GetChildren(s))
            {
                maxWidth = Math.Max(maxWidth, GetSubtreeMaxWidth(graphNode, p));
            }
            return maxWidth;
        }

        /// <summary>
        /// Counts levels including s, so a leaf gives 1 and A→B→D gives 3. Null children are
        /// skipped here, unlike in the width count.
        /// </summary>
        public static int GetSubtreeMaxDepth(GraphNode graphNode, Node s)
        {
            int treeDepth = 1, maxDepth = treeDepth;

            foreach (Node p in graphNode.GetChildren(s))
            {
                if (p != null)
                {
                    maxDepth = Math.Max(maxDepth, treeDepth + GetSubtreeMaxDepth(graphNode, p));
                }
            }
            return maxDepth;
        }

        public static GraphNode CreateSubgraph(GraphNode source, List<Node> elementsToInclude)
        {
            GraphNode g = new GraphNode();
                   
            foreach (Link<Node> l in source.Links)
            {
                // Keeps each link that touches the set, replacing any end outside the set with
                // null, and drops links with neither end in the set. The nodes themselves are
                // shared, not copied.
                if (elementsToInclude.Contains(l.From) || elementsToInclude.Contains(l.To))
                {
                    Link<Node> newLink = new Link<Node>();

                    if (elementsToInclude.Contains(l.From))
                    {
                        newLink.From = l.From;
                    }
                    else
                    {
                        newLink.From = null;
                    }
                    if (elementsToInclude.Contains(l.To))
                    {
                        newLink.To = l.To;
                    }
                    else
                    {
                        newLink.To = null;
                    }
                    g.Links.Add(newLink);
                }
            }

            return g;
        }
    }
}
