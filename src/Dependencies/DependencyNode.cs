/*
 * Resolves a node's label by walking its edges through a shared Hashtable of nodes, recursively
 * resolving each target first. Resolved pieces are joined with ';', then the node's own label or
 * '@' is appended. The result replaces Label and the edge list is dropped, so each node is
 * computed once and later calls reuse it.
 */
using System;
using System.Runtime.CompilerServices;

using System.Collections;
using StyleDependencies;
namespace Dependencies
{
    class DependencyNode
    {
        internal string Label;
        internal ArrayList Dependencies;
        internal DependencyNode(string label, ArrayList dependencies)
        {
            Label = label;
            Dependencies = dependencies;
        }

        internal string Resolve(Hashtable nodes)
        {
           
            // A null or empty edge list returns Label unchanged, which ends the recursion.
            if( Dependencies != null && Dependencies.Count>0)
            {
                string tmp1 = null;
                string tmp2 = null;
                string tmp3 = null;
                int c = 0;
                int k = 0;
                // "onetable" and "twotable" both fill tmp1, so a later such edge overwrites an
                // earlier one. Edges with any other RCON39ndS value are skipped and add nothing to
                // c.
                while (k < Dependencies.Count)
                {
                    DependencyEdge node = (DependencyEdge)Dependencies[k];
                    if( node.RCON39ndS.Equals("onetable"))
                    {
                        tmp1 = ((DependencyNode)nodes[node.qWOZlsBCN]).Resolve(nodes);
                        c++;
                    }else if (node.RCON39ndS.Equals("twotable"))
                    {
                        tmp1 = ((DependencyNode)nodes[node.qWOZlsBCN]).Resolve(nodes);
                        c += 2;
                    }
                    else if (node.RCON39ndS.Equals("threetable_prev"))
                    {
                        tmp2 = ((DependencyNode)nodes[node.qWOZlsBCN]).Resolve(nodes);
                        c++;
                    }
                    else if (node.RCON39ndS.Equals("threetable_next"))
                    {
                        tmp3 = ((DependencyNode)nodes[node.qWOZlsBCN]).Resolve(nodes);
                        c++;
                    }
                    ++k;
                }
                System.Text.StringBuilder tmp_append = new System.Text.StringBuilder();
                if (tmp1 != null) tmp_append.Append(tmp1);

                if (tmp2 != null)
                {
                    if(tmp_append.Length != 0) tmp_append.Append(';');
                    tmp_append.Append(tmp2);
                }
                if (tmp3 != null)
                {
                    if (tmp_append.Length != 0) tmp_append.Append(';');
                    tmp_append.Append(tmp3);
                }
                // The trailing separator is added only when at least one dependency resolved.
                if (tmp_append.Length != 0) tmp_append.Append(';');

                // With one "twotable" edge (c=2) to a node resolving to "X" and label "N", the
                // result is "X;N". Adding a "threetable_prev" edge to "Y" makes c=3 and the result
                // "X;Y;@".
                if (c < 3) tmp_append.Append(Label);
                else tmp_append.Append('@');

                // Clearing Dependencies caches the combined string: the next call takes the early
                // return.
                Label = tmp_append.ToString();
                Dependencies = null;
                return Label;
            }
            
            return Label;
        }
    }
}
