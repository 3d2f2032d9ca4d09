using System;
using System.Windows;
using System.Windows.Controls;

////////////////////////////////////////////////////////////////////////////////////////

namespace Components.UI.Controls
{
    public static class TreeViewHelper
    {
         /// <summary>
        /// Expand To All TreeViewItems in TreeView.
        /// </summary>
        public static void ExpandAll(this TreeView treeView)
        {
            ExpandSubContainers(treeView);
        }

        /// <summary>
        /// Expand TreeViewItems
        /// </summary>
        private static void ExpandSubContainers(ItemsControl parentContainer)
        {
            // ContainerFromItem gives null for items with no generated container yet, and those
            // items are skipped.
            foreach (object item in parentContainer.Items)
            {
                // get the TreeViewItem associated with the iterated item
                TreeViewItem currentContainer = 
                    parentContainer.ItemContainerGenerator.ContainerFromItem(
                        item) as TreeViewItem;
                
                // if there are subitmes
                // ie - this node can be expanded
                if (currentContainer != null && 
                    currentContainer.Items.Count > 0)
                {
                    // expand this level of the tree
                    currentContainer.IsExpanded = true;

                    // Setting IsExpanded need not generate the child containers at once. If they
                    // already exist, recurse now; otherwise wait for the generator.
                    if (currentContainer.ItemContainerGenerator.Status ==
                        System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // expand the sub levels
                        ExpandSubContainers(currentContainer);
                        continue;
                    }

                    // need to wait until containers Generated
                    EventHandler ev = null;
                    // ev is declared before it is assigned so the lambda can unsubscribe itself.
                    // It detaches after the first completed generation, so each node is expanded
                    // once per call.
                    ev = (o, e) =>
                    {
                        if (currentContainer.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                        {
                            ExpandSubContainers(currentContainer);
                            currentContainer.ItemContainerGenerator.StatusChanged -= ev;
                        }
                    };
                    currentContainer.ItemContainerGenerator.StatusChanged += ev;
                }
            }
        }

        /// <summary>
        /// Selects an item and ensures it's visible.
        /// </summary>
        public static void SelectItem(this TreeView treeView, Object item)
        {
            ExpandAndSelectItem(treeView, item);
        }

        /// <summary>
        /// Expand To and Select an Item in TreeView.
        /// </summary>
        /// <param name="parentContainer">Item Parent.</param>
        /// <param name="itemToSelect">Item to Select.</param>
        private static Boolean ExpandAndSelectItem(
            ItemsControl parentContainer,
            Object itemToSelect)
        {
            // The first pass checks this level only, so a match here wins before any subtree is
            // expanded.
            foreach (Object item in parentContainer.Items)
            {
                // get the TreeViewItem associated with the iterated item
                TreeViewItem currentContainer = 
                    parentContainer.ItemContainerGenerator.ContainerFromItem(
                        item) as TreeViewItem;

                // Object == compares references, so itemToSelect must be the same instance held in
                // Items.
                if (item == itemToSelect && 
                    currentContainer != null)
                {
                    currentContainer.IsSelected = true;

                    currentContainer.BringIntoView();
                    currentContainer.Focus();
                    return true;
                }

            }

            foreach (Object item in parentContainer.Items)
            {
                // get the TreeViewItem associated with the iterated item
                TreeViewItem currentContainer = 
                    parentContainer.ItemContainerGenerator.ContainerFromItem(
                        item) as TreeViewItem;

                // if there are subitmes
                // ie - this node can be expanded
                if (currentContainer != null && 
                    currentContainer.Items.Count > 0)
                {
                    // The earlier state is kept so a branch that does not hold the item can be
                    // collapsed back.
                    bool wasExpanded = currentContainer.IsExpanded;
                    // expand this level of the tree
                    currentContainer.IsExpanded = true;

                    if (currentContainer.ItemContainerGenerator.Status ==
                        System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // A hit stops the whole search; a miss restores the branch and moves on to
                        // the next sibling.
                        if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                            currentContainer.IsExpanded = wasExpanded;
                        else
                            return true;
                        continue;
                    }

                    // need to wait until containers Generated
                    EventHandler ev = null;
                    // This runs after the method has returned, so a match found here does not
                    // change its result.
                    ev = (o, e) =>
                    {
                        if (currentContainer.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                        {
                            if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                                currentContainer.IsExpanded = false;
                            currentContainer.ItemContainerGenerator.StatusChanged -= ev;
                        }
                    };
                    currentContainer.ItemContainerGenerator.StatusChanged += ev;
                }
            }
            // False means not found among the containers that exist now. A deferred search may
            // still select the item later.
            return false;
        }
    }
}
