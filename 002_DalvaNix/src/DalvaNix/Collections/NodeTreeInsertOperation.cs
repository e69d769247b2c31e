namespace DalvaNix.Collections
{
    /// <summary>
    /// Describes the insert operation in which a node is set, in relation to the 'List'
    /// </summary>
    public enum NodeTreeInsertOperation
    {
        /// <summary>
        /// The node is added like a previous neighbour to the selected node.
        /// </summary>
        Previous,

        /// <summary>
        /// The node is added like a next neighbour to the selected node.
        /// </summary>
        Next,

        /// <summary>
        /// The node is added as a child to the selected node.
        /// </summary>
        Child,

        /// <summary>
        /// The node is added as the tree to the selected node.
        /// </summary>
        Tree,
    }
}
