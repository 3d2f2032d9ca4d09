using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Components.UI.Controls
{
    public static class ControlsHelper
    {

        /// <summary>
        /// Holds the two XML Schema instance attribute names that NormalizeAttributes removes, so
        /// schema-location hints do not count as a difference when two documents are compared.
        /// </summary>
        static class Xsi
        {
            static XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

            public static XName schemaLocation = xsi + "schemaLocation";
            public static XName noNamespaceSchemaLocation = xsi + "noNamespaceSchemaLocation";
        }

        /// <summary>
        /// Chooses how CloneXElementsMatchingAttributes copies attributes. The first two modes
        /// write only source attributes that are missing from the target or differ from it.
        /// MatchingAttributesAndNullMissing also removes target attributes that the source lacks.
        /// CopyMissingAttribute writes every source attribute that is not excluded.
        /// </summary>
        public enum eCloneXElementsAttributes
        {
            MatchingAttributes,
            MatchingAttributesAndNullMissing,
            CopyMissingAttribute
        }

        /// <summary>
        /// Each member is its own bit, so the options combine with | and are tested with &amp;.
        /// XElementsEqual uses them to relax its count check and to tolerate elements or attributes
        /// missing from the source.
        /// </summary>
        [Flags]
        public enum eCompareXML
        {
            None = 0,
            IgnoreIfMissingElementFromTarget = 1 << 0,
            IgnoreIfMissingElementFromSource = 1 << 1,
            IgnoreIfMissingAttributeFromTarget = 1 << 2,
            IgnoreIfMissingAttributeFromSource = 1 << 3
        }

        #region LINQ Type Expression

        /// <summary>
        /// Searches the running Application's resources with FindResource, so Application.Current
        /// must be set. FindResource throws when the key is absent. A found object that is not a T
        /// comes back as null through the as cast.
        /// </summary>
        public static T FindEntryOfTypeInZennoNiaStyles<T>(object EntryName) where T : System.Windows.Threading.DispatcherObject
        {
            object obj = System.Windows.Application.Current.FindResource(EntryName);

            if (obj != null)
            {
                return obj as T;
            }
            else
            {
                return null;
            }
        }

        public static T FindEntryOfTypeInCurrentXamlResources<T>(object EntryName, System.Windows.ResourceDictionary resourceDict)
            where T : System.Windows.Threading.DispatcherObject
        {
            // Only a non-empty string key is searched. Any other key falls through and returns
            // null at the end.
            string entryStr = EntryName as string;
            if (entryStr != null && !string.IsNullOrEmpty(entryStr))
            {
                DictionaryEntry dictEntry = resourceDict.Cast<DictionaryEntry>().FirstOrDefault(entry =>
                {

                    // Matches the first entry whose value is a T and whose string key equals
                    // EntryName under ordinal string equality.
                    if (entry.Value is T && entry.Key is string && entry.Key.Equals(EntryName))
                    {
                        return true;
                    }

                    else if (entry.Value is T && EntryName is Type)
                    {
                        return entry.Key == EntryName;
                    }
                    else
                    {
                        return false;
                    }
                });

                // DictionaryEntry is a struct, so FirstOrDefault yields a default entry with a
                // null Key when nothing matches, and a null Key is read as no match.
                return dictEntry.Key != null ? (dictEntry.Value as T) : null;
            }

            return null;
        }
        #endregion

        #region Helpers for WPF control elements
        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"> the concrete control Types eg Grids, Buttons , Rectangles , 
        ///                   Ellipse, Labels …etc.
        /// </typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IEnumerable<T> FindAllChildren<T>(object obj) where T : DependencyObject
        {
            // A lazy, depth-first, pre-order walk of the logical tree: each matching child is
            // yielded before its own descendants. Nothing runs until the result is enumerated.
            // Logical children can be plain objects such as strings; they are never yielded as T,
            // and the guard here ends the recursion into them.
            if (!(obj is DependencyObject))
                yield break;
            foreach (object child in LogicalTreeHelper.GetChildren(obj as DependencyObject))
            {
                if (child is T t)
                    yield return t;
                foreach (var desc in FindAllChildren<T>(child))
                    yield return desc;
            }
        }

        /// <summary>
        /// A method that when called , asks inside a wpf content (header, body etc...)
        /// to return you all objects of that specifc girven entry type eg. TextBox, Button etc.. 
        /// and behaves with it according to a supplied action
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="action"></param>
        public static void FindAllCntrlsOfTypeTAndDoAction<T>(object obj, Action<T> action) where T : DependencyObject
        {
            // Eager version of the same logical-tree walk. The action runs on every T at any
            // depth, including Ts nested inside an element that already matched.
            if (!(obj is DependencyObject))
                return;
            foreach (object ele in LogicalTreeHelper.GetChildren(obj as DependencyObject))
            {
                if (ele is T t)
                    action(t);
                FindAllCntrlsOfTypeTAndDoAction(ele, action);
            }
        }

        /// <summary>
        /// At each level the loop stops scanning siblings once a direct child is a T, but children
        /// before it have already been searched. A match deeper down does not stop the parent's
        /// loop. For example, with children [A, B] where A is not a T but holds a T and B is a T,
        /// the action runs on A's descendant and then on B.
        /// </summary>
        public static void FindFirstCntrlsOfTypeTAndDoAction<T>(object obj, Action<T> action) where T : DependencyObject
        {
            if (!(obj is DependencyObject))
                return;
            bool bFoundChildOfSpecT = false;
            foreach (object ele in LogicalTreeHelper.GetChildren(obj as DependencyObject))
            {
                if (ele is T t)
                {
                    action(t);
                    bFoundChildOfSpecT = true;
                }
                if (bFoundChildOfSpecT)
                    break;
                FindFirstCntrlsOfTypeTAndDoAction<T>(ele, action);
            }
        }

        /// <summary>
        /// This method will find a child within an object based on it's name
        /// </summary>
        /// <typeparam name="T">The type of the child you are searching for</typeparam>
        /// <param name="depObj"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        public static T FindChild<T>(DependencyObject depObj, string childName) where T : DependencyObject
        {
            // Confirm child is valid
            if (depObj == null)
                return null;

            // If the child's name is set for search
            if (depObj is T dep && (depObj as FrameworkElement).Name == childName)
                return dep;

            // Loop through for further children
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                // Depth-first over visual children; the first match in child order wins. depObj
                // itself is tested first, so a matching root returns itself. The name test is a
                // case-sensitive exact comparison with FrameworkElement.Name.
                var child = FindChild<T>(VisualTreeHelper.GetChild(depObj, i), childName);
                if (child != null)
                    return child;
            }

            // No match found down this visual path..
            return null;
        }


        //code to find a child inside a control visual tree
        /// <summary>
        /// example:
        ///             var txtBox= ControlHelper.FindVisualChild<TextBox>(this.callingControl);
        /// </summary>
        /// <typeparam name="childItem"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            // Unlike FindChild, the starting object itself is never returned. Each child is tested
            // before its subtree, so the result is the first T met in depth-first order.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Climbs the logical tree from obj itself, so obj counts when it is a T. The action runs
        /// at most once, on the nearest match. A null obj does nothing.
        /// </summary>
        public static void FindSpecificParentAndDoAction<T>(DependencyObject obj, Action<T> action)
            where T :
            System.Windows.DependencyObject
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T t)
                    {
                        action(t);
                        return;
                    }
                    obj = LogicalTreeHelper.GetParent(obj);
                } while (obj != null);
            }
        }


        /// <summary>
        /// A T that fails the predicate does not stop the climb; the search goes on to further
        /// logical ancestors. A null predicate accepts the first T, the same as the overload below.
        /// </summary>
        public static T FindSpecificParent<T>(DependencyObject obj, Func<T, bool> where)
            where T : DependencyObject
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T t)
                    {
                        if (where is null || where(t))
                        {
                            return t;
                        }
                    }

                    obj = LogicalTreeHelper.GetParent(obj);
                } while (obj != null);
            }

            return null;
        }

        /// <summary>
        /// Nearest logical ancestor of type T, obj included, or null when the chain ends without
        /// one.
        /// </summary>
        public static T FindSpecificParent<T>(DependencyObject obj)
           where T :
           System.Windows.DependencyObject
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T)
                        return obj as T;
                    obj = LogicalTreeHelper.GetParent(obj);
                } while (obj != null);
            }
            return null;
        }

        /// <summary>
        /// Same as FindSpecificParent, but it climbs VisualTreeHelper parents. Elements that exist
        /// only in a template's visual tree are reached this way.
        /// </summary>
        public static T FindSpecificVisualParent<T>(DependencyObject obj)
           where T :
           System.Windows.DependencyObject
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T)
                        return obj as T;
                    obj = VisualTreeHelper.GetParent(obj);
                } while (obj != null);
            }
            return null;
        }

        /// <summary>
        /// Visual-tree search that excludes obj itself and returns the first T in depth-first
        /// order. Each child is tested before its subtree is searched.
        /// </summary>
        public static T FindDeepVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is T) return child as T;
                var vchild = (DependencyObject)FindDeepVisualChild<T>(child);
                if (vchild != null)
                {
                    return vchild as T;
                }
            }
            return null;
        }

        /// <summary>
        /// T is only constrained to class, so an interface type can be sought here, for example any
        /// ancestor that implements a given interface.
        /// </summary>
        public static T FindSpecificAncestorOfType<T>(DependencyObject obj)
                   where T :
                   class
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T)
                        return obj as T;
                    obj = LogicalTreeHelper.GetParent(obj);
                } while (obj != null);
            }
            return null;
        }
        /// <summary>
        /// Logical-tree climb that passes from a Popup to its PlacementTarget instead of the
        /// popup's logical parent. This lets a search started inside popup content reach the
        /// element the popup is placed on. A popup with no PlacementTarget ends the search.
        /// </summary>
        public static void FindSpecificParentAndDoActionFromPopup<T>(DependencyObject obj, Action<T> action)
            where T :
            System.Windows.DependencyObject
        {
            if (obj != null)
            {
                do
                {
                    if (obj is T t)
                    {
                        action(t);
                        return;
                    }

                    // A Popup with a null PlacementTarget sets obj to null here and ends the loop.
                    obj = (obj is Popup popup) ? popup.PlacementTarget : LogicalTreeHelper.GetParent(obj);
                } while (obj != null);
            }
        }
        /// <summary>
        /// Needs both the type and an exact, case-sensitive Name match. Ancestors of the right type
        /// with another name are passed over. The action runs once on the first match.
        /// </summary>
        public static void FindSpecificParentByNameAndDoAction<T>(DependencyObject obj, string Name, Action<T> action)
        where T :
        System.Windows.DependencyObject
        {
            do
            {
                if (obj is T t && (obj as FrameworkElement).Name.Equals(Name))
                {
                    action(t);
                    return;
                }
                obj = LogicalTreeHelper.GetParent(obj);
            } while (obj != null);
        }

        /// <summary>
        /// A string that does not parse gives 0, never null, so the nullable return does not tell a
        /// failure apart from a real 0.
        /// </summary>
        public static int? DefaultIntParse(this string input)
        {
            return int.TryParse(input, out int number) ? (int?)number : 0;
        }

        /// <summary>
        /// Returns iDefault for null, empty or unparsable input. Parsing uses int.TryParse with the
        /// current culture's number rules.
        /// </summary>
        public static int DefaultIntParse(this string input, int iDefault)
        {
            return !int.TryParse(input, out int number) ? iDefault : number;
        }
        #endregion
        #region IEnumerable Dictionary extension

        /// <summary>
        /// The attribute makes the debugger step over this method. Each pair goes through the
        /// dictionary's collection Add, so a key already in destination throws for a standard
        /// Dictionary and stops the copy partway. The lists are shared by reference, not copied.
        /// </summary>
        [DebuggerStepThrough]
        public static void AddRange(this IDictionary<string, List<string>> destination, IDictionary<string, List<string>> values)
        {
            if (destination == null)
                throw new ArgumentNullException("destination");
            if (values == null)
                throw new ArgumentNullException("values");

            foreach (var item in values)
            {
                destination.Add(item);
            }
        }

        /// <summary>
        /// Unlike AddRange, an existing key is overwritten, so values wins. The list objects end up
        /// shared between both dictionaries.
        /// </summary>
        public static void Merge(this IDictionary<string, List<string>> destination, IDictionary<string, List<string>> values)
        {
            if (destination == null)
                throw new ArgumentNullException("destination");
            if (values == null)
                throw new ArgumentNullException("values");

            foreach (var item in values)
            {
                destination[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// Both dictionaries are sorted by key and compared pair by pair with the default equality.
        /// Values that are reference types, such as lists, are compared by reference. Different
        /// counts give false. Keys must be orderable, or OrderBy throws when the sequence is
        /// compared.
        /// </summary>
        public static bool AreDictionariesKeyValuePairsEqual<TKey, TValue>(this Dictionary<TKey, TValue> dict1, Dictionary<TKey, TValue> dict2)
        {
            return dict1.OrderBy(kvp => kvp.Key).SequenceEqual(dict2.OrderBy(kvp => kvp.Key));
        }

        /// <summary>
        /// if toggle button name is not the default toggle button to check then the remainder toggle buttons withing the list lst parameter needs to be cleared
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="frameEle"></param>
        /// <param name="strDefaultTglBtn"></param>
        /// <param name="bUseTglBtnName"></tt>bUseTglBtnName==true use  <ToggleButton x:Name=""></tt> 
        //// bUseTglBtnName=false then use tag 
        ////  <ToggleButton  Tag="1"></tt>
        /// <param name="action"></param>

        public static bool SetTglBtnInGroup<T>(this List<string> lst, T frameEle, string strDefaultTglBtn,
            bool bUseTglBtnName,Action<ToggleButton> action) where T : FrameworkElement
        {
            // Every non-empty entry is looked up first as a name in frameEle's namescope, then as
            // a resource key. The button that matches strDefaultTglBtn, by Name or by Tag
            // depending on bUseTglBtnName, is checked and passed to the action; every other button
            // found is unchecked. The result is true when at least one button matched. In Tag mode
            // the Tag must be a string or null, because the explicit cast throws on other types.
            bool bSuccess = false;
            lst.Where(tgbName => !string.IsNullOrEmpty(tgbName)).ForEach(tbName =>
            {
                ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                if (toggleBtn == null)
                {
                    toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                }
                
                if (toggleBtn is not null)
                {
                    if ((bUseTglBtnName && string.CompareOrdinal(toggleBtn.Name, strDefaultTglBtn) == 0) ||
                        (!bUseTglBtnName && string.CompareOrdinal((string)toggleBtn.Tag, strDefaultTglBtn) == 0))
                    {
                        toggleBtn.IsChecked = true;
                        bSuccess=true;
                        action?.Invoke(toggleBtn);
                    }
                    else
                    {
                        toggleBtn.IsChecked = false;
                    }
                }
            });
            return bSuccess;
        }

        public static string GetCheckedTglBtnsInputNumber<T>(this List<string> lst, T frameEle) where T : FrameworkElement
        {
            string strInputNumber = string.Empty;
            // List.Find stops at the first name whose button is checked (IsChecked == true, so an
            // indeterminate null does not count) and returns that button's Tag as a string. The
            // result is empty when nothing is checked, and null when the checked button's Tag is
            // not a string.
            lst.Find(tbName =>
            {
                if (!string.IsNullOrEmpty(tbName))
                {
                    ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                    if (toggleBtn == null)
                    {
                        toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                    }

                    if (toggleBtn is not null)
                    {
                        if (toggleBtn.IsChecked == true)
                        {
                            strInputNumber = toggleBtn.Tag as string;
                            return true;
                        }
                    }
                }
                return false;
            });
            return strInputNumber;
        }

        public static ToggleButton GetCheckedTglBtn<T>(this List<string> lst, T frameEle) where T : FrameworkElement
        {
            ToggleButton tbChecked = null;
            // Same search as GetCheckedTglBtnsInputNumber, but it returns the first checked button
            // itself, or null.
            lst.Find(tbName =>
            {
                if (!string.IsNullOrEmpty(tbName))
                {
                    ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                    if (toggleBtn == null)
                    {
                        toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                    }
                    if (toggleBtn is not null)
                    {
                        if (toggleBtn.IsChecked == true)
                        {
                            tbChecked = toggleBtn;
                            return true;
                        }
                    }
                }
                return false;
            });
            return tbChecked;
        }

        public static ToggleButton GetTglBtnFromInputNumber<T>(this List<string> lst, T frameEle, string strInputNumber) where T : FrameworkElement
        {
            ToggleButton tglbtn = null;
            lst.Find(tbName =>
            {
                if (!string.IsNullOrEmpty(tbName))
                {
                    ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                    if (toggleBtn == null)
                    {
                        toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                    }

                    // Ordinal comparison of the Tag text with strInputNumber. CompareOrdinal
                    // treats two nulls as equal, so a null strInputNumber matches the first button
                    // whose Tag is null or not a string.
                    if ((toggleBtn != null) && string.CompareOrdinal(strInputNumber, toggleBtn.Tag as string) == 0)
                    {
                        tglbtn = toggleBtn;
                        return true;
                    }
                }
                return false;
            });
            return tglbtn;
        }

        public static string UnTglRemainingInList<T>(this List<string> lst, T frameEle, string strDefaultTglBtn, bool bUseTglBtnName) where T : FrameworkElement
        {
            string strUnTgledBtn = string.Empty;
            // Makes the default button checked and not hit-testable, so a click cannot turn it
            // off. Every other button is unchecked and made clickable again. The return value is
            // the Tag of the last non-default button that was checked before being cleared, or
            // empty when none was.
            lst.Where(tgbName => !string.IsNullOrEmpty(tgbName))
                .ForEach(tbName =>
            {
                ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                if (toggleBtn == null)
                {
                    toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                }
                
                if (toggleBtn is not null)
                {
                    // In name mode the list entry itself is compared, not toggleBtn.Name. The two
                    // differ when a button was found as a resource under a key other than its
                    // Name.
                    if ((bUseTglBtnName && string.CompareOrdinal(tbName, strDefaultTglBtn) != 0) ||
                        (!bUseTglBtnName && string.CompareOrdinal((string)toggleBtn.Tag, strDefaultTglBtn) != 0))
                    {
                        if (toggleBtn.IsChecked.HasValue)
                        {
                            if (toggleBtn.IsChecked.Value)
                            {
                                strUnTgledBtn = toggleBtn.Tag as string;
                            }
                        }

                        toggleBtn.IsHitTestVisible = true;
                        toggleBtn.IsChecked = false;
                    }

                    else
                    {
                        toggleBtn.IsHitTestVisible = false;
                        toggleBtn.IsChecked = true;
                    }
                }
            });

            return strUnTgledBtn;
        }

        public static string GetPreviousTgledBtn<T>(this List<string> lst, T frameEle, string strCurrentTglBtn, bool bUseTglBtnName) where T : FrameworkElement
        {
            string strUnTgledBtn = string.Empty;
            bool bFound = false;
            // Finds the first button in list order that is not strCurrentTglBtn and is checked,
            // and returns its Tag. It expects IsChecked to hold a value, since .Value is read
            // directly.
            lst.Where(tgbName => !string.IsNullOrEmpty(tgbName))
                .ForEach(tbName =>
                {
                    // ForEach has no break, so after a hit the rest of the iterations return at
                    // once.
                    if (bFound)
                        return;
                    ToggleButton toggleBtn = frameEle.FindName(tbName) as ToggleButton;
                    if (toggleBtn == null)
                    {
                        toggleBtn = frameEle.TryFindResource(tbName) as ToggleButton;
                    }

                    if (toggleBtn is not null)
                    {
                        if ((bUseTglBtnName && string.CompareOrdinal(tbName, strCurrentTglBtn) != 0) ||
                            (!bUseTglBtnName && string.CompareOrdinal((string)toggleBtn.Tag, strCurrentTglBtn) != 0))
                        {
                            if (toggleBtn.IsChecked.Value)
                            {
                                strUnTgledBtn = toggleBtn.Tag as string;
                                bFound = true;  //for Enumerable 
                            }
                        }
                    }
                });

            return strUnTgledBtn;
        }

        public static void FindSpecificParentOrTemplatedParentAndDoAction<T>(FrameworkElement obj, Action<T> action)
            where T :
            System.Windows.DependencyObject
        {
            // The search starts from obj's logical Parent, then its TemplatedParent, then, for a
            // Popup, its PlacementTarget; obj itself is never tested. Each loop pass climbs one
            // logical step, and when that does not land on a T it jumps through a Popup's
            // PlacementTarget or an element's TemplatedParent. This lets the search cross out of
            // control templates and popups to reach the T that hosts them.
            if (obj is null)
                return;
            DependencyObject actualParent = null;
            DependencyObject parent = null;
            parent = obj.Parent;
            if (parent == null)
                parent = obj.TemplatedParent;

            //if current caller has no parents at all, we need to find Popup with Placement target
            if (parent == null)
            {
                if (obj is Popup popup)
                    parent = popup.PlacementTarget;
            }

            if (parent == null)
                return;
            // Inside one pass, a logical step that does not land on a T may be followed by a jump
            // to a placement target or templated parent, so two hops can happen per pass.
            while (parent != null && !(parent is T))
            {
                actualParent = LogicalTreeHelper.GetParent(parent);
                if (actualParent != null)
                    parent = actualParent;
                if (!(parent is T))
                {
                    if (parent is Popup popup2 && popup2.PlacementTarget != null)
                        parent = popup2.PlacementTarget;
                    else if (parent is FrameworkElement fe && fe.TemplatedParent != null)
                        parent = fe.TemplatedParent;   //parent equals the Root type eg. StackPanel in the case of ToolTips
                    else if (actualParent == null)
                        parent = null; //no logical, popup or templated parent is left
                }
            }
            if (parent != null)
            {
                action(parent as T);
            }
        }

        /// <summary>
        /// Same climb as the method above, but without popup handling, and the stop condition needs
        /// both type T and an exact Name match. When an element has no logical parent, its
        /// TemplatedParent is tried next.
        /// </summary>
        public static void FindSpecificParentOrTemplatedParentByNameAndDoAction<T>(FrameworkElement obj, string strName, Action<T> action)
                    where T :
                    System.Windows.DependencyObject
        {
            if (obj is null)
                return;
            DependencyObject actualParent = null;
            DependencyObject parent = null;
            parent = obj.Parent;
            if (parent == null)
                parent = obj.TemplatedParent;
            if (parent == null)
                return;
            while (parent != null && !((parent is T) && (parent as FrameworkElement).Name.Equals(strName)))
            {
                actualParent = LogicalTreeHelper.GetParent(parent);
                if (actualParent != null)
                    parent = actualParent;
                else if (parent is FrameworkElement fe)
                    parent = fe.TemplatedParent;   //parent equals the Root type eg. StackPanel in the case of ToolTips
            }
            if (parent != null)
            {
                action(parent as T);
            }
        }

        /// <summary>
        /// Walks VisualTreeHelper parents instead of logical ones. Elements with no Parent or
        /// TemplatedParent start from obj itself. The parent == obj condition makes sure obj is
        /// never accepted even when it is a T, so the result is always a proper ancestor.
        /// </summary>
        public static void FindSpecificParentOrTemplatedParentUsingVisualTreeAndDoAction<T>(FrameworkElement obj, Action<T> action)
                            where T :
                            System.Windows.DependencyObject
        {
            if (obj is null)
                return;
            DependencyObject actualParent = null;
            DependencyObject parent = null;

            if (obj.Parent is not null)
            {
                parent = obj.Parent;
            }

            else if (obj.TemplatedParent is not null)
            {
                parent = obj.TemplatedParent;
            }

            if (parent is null)
            {
                parent = obj;
            }

            while (parent != null && (parent == obj || !(parent is T)))
            {
                actualParent = VisualTreeHelper.GetParent(parent);
                if (actualParent != null)
                    parent = actualParent;
                else if (parent is FrameworkElement fe)
                    parent = fe.TemplatedParent;   //parent equals the Root type eg. StackPanel in the case of ToolTips
            }
            if (parent != null)
                action(parent as T);
        }

        /// <summary>
        /// Returns without running the action when obj has no logical Parent, even if obj is itself
        /// a T. Otherwise obj is used when it is a T, and the logical ancestors are climbed only
        /// when it is not.
        /// </summary>
        public static void FindSpecificParentIncludingSelfAndDoAction<T>(FrameworkElement obj, Action<T> action)
            where T : DependencyObject
        {
            DependencyObject parent = obj.Parent;
            if (parent == null)
                return;
            if (obj is T)
                parent = obj;
            else
                /*
                 if the control exists deep in the hierarchy
                 and The control is specified as a template 
                 in a style that is set by the Style property in XAML or the parent control
                 TemplatedParent will be set to the elements parent
                */
                while (parent != null && !(parent is T))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }
            if (parent != null)
                action(parent as T);
        }

        /// <summary>
        /// Reflects the public static fields of t and its base types, thanks to FlattenHierarchy,
        /// and keeps those declared as DependencyProperty. Their values are the registered property
        /// identifiers, such as Button's ContentProperty. Fields typed DependencyPropertyKey are
        /// not included. The list follows the order reflection returns the fields in.
        /// </summary>
        public static List<DependencyProperty> GetDPs(Type t)
        {
            FieldInfo[] fi = t.GetFields(BindingFlags.Static
                      | BindingFlags.Public
                      | BindingFlags.FlattenHierarchy
                      | BindingFlags.GetProperty);
            List<DependencyProperty> uiDPs = new List<DependencyProperty>();
            foreach (FieldInfo tmp in fi)
            {
                if (tmp.FieldType == typeof(DependencyProperty))
                    uiDPs.Add((DependencyProperty)tmp.GetValue(null));
            }
            return uiDPs;
        }
        #endregion

        #region XmlExtensions
        /// <summary>
        /// True only when the attribute exists and its value has at least one non-whitespace
        /// character. An attribute set to spaces counts as absent.
        /// </summary>
        public static bool IsXAttributeExistAndNotNull(this XElement xe, string AttrName)
        {
            if (xe is null || string.IsNullOrEmpty(AttrName))
                return false;
            else
                return (xe.Attribute(AttrName) != null) && (!string.IsNullOrWhiteSpace(xe.Attribute(AttrName).Value));
        }
        #endregion

        #region Collection Extensions
        /// <summary>
        /// Goes through the explicit IDictionary interface so callers can use a plain Remove(key)
        /// on a ConcurrentDictionary; the result tells whether the key was there.
        /// </summary>
        public static bool Remove<TKey, TValue>(
            this ConcurrentDictionary<TKey, TValue> self, TKey key)
        {
            return ((IDictionary<TKey, TValue>)self).Remove(key);
        }

        /// <summary>
        /// Add or update a specified Dictionary
        /// </summary>
        public static bool AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // Returns false only for a null dictionary. Both other paths return true whether the
            // key was added or replaced.
            if (dictionary == null) return false;

            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
                return true;
            }
            else
            {
                dictionary.Add(key, value);
                return true;
            }
        }
        /// <summary>
        /// Adds an empty set for a missing key. If another thread adds the same key between
        /// ContainsKey and TryAdd, TryAdd leaves the existing set in place.
        /// </summary>
        public static void Init<TKey, TValue>(this ConcurrentDictionary<TKey, HashSet<TValue>> dictionary, TKey key)
        {
            if (!dictionary.ContainsKey(key))
                dictionary.TryAdd(key, new HashSet<TValue>());
        }
        /// <summary>
        /// Add or update a specified ConcurrentDictionary
        /// </summary>
        public static void AddOrUpdate<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // A null dictionary is ignored. An existing key is overwritten through the indexer,
            // and a new key is added with TryAdd.
            if (dictionary != null)
            {
                if (dictionary.ContainsKey(key))
                    dictionary[key] = value;
                else
                    dictionary.TryAdd(key, value);
            }
        }
        /// <summary>
        /// The value joins the existing set for the key, or starts a new one-item set. Because it
        /// is a set, adding a value already present changes nothing.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this Dictionary<TKey, HashSet<TValue>> dictionary, TKey key, TValue value)
        {
            HashSet<TValue> sublist;
            if (dictionary.TryGetValue(key, out sublist))
                sublist.Add(value);
            else
                dictionary.Add(key, new HashSet<TValue> { value });
        }

        public static void AddOrUpdateList<TKey, TValue>(this ConcurrentDictionary<TKey, HashSet<TValue>> dictionary, TKey key, TValue value)
        {
            // The set created for a new key already holds the value when TryAdd publishes it.
            // After that, any further change happens under that set's lock, so other code that
            // touches these sets needs the same lock to stay in step with these adds.
            HashSet<TValue> sublist;
            // A set is changed under its own lock, and an add that loses the race for a new key
            // goes to the set that won it.
            if (dictionary.TryGetValue(key, out sublist))
                lock (sublist) sublist.Add(value);
            else if (!dictionary.TryAdd(key, new HashSet<TValue> { value }))
                dictionary.AddOrUpdateList(key, value);
        }

        /// <summary>
        /// With an existing key, each element of value is added under the set's lock through the
        /// class's ForEach extension. With a new key the caller's own set is stored, not a copy, so
        /// later changes the caller makes to it show up in the dictionary.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this ConcurrentDictionary<TKey, HashSet<TValue>> dictionary, TKey key, HashSet<TValue> value)
        {
            HashSet<TValue> sublist;
            if (dictionary.TryGetValue(key, out sublist))
                lock (sublist) value.ForEach(hs =>
                {
                    sublist.Add(hs);
                });
            else if (!dictionary.TryAdd(key, value))
                dictionary.AddOrUpdateList(key, value);
        }

        /// <summary>
        /// Unlike the IDictionary overload further down, this one skips duplicates by default. The
        /// Contains test and the Add sit inside one lock, so two callers cannot both add the same
        /// value to one list.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this ConcurrentDictionary<TKey, List<TValue>> dictionary, TKey key, TValue value
            , bool NoDuplicates = true)
        {
            List<TValue> sublist;

            if (dictionary.TryGetValue(key, out sublist))
            {
                lock (sublist)
                {
                    if (false == NoDuplicates ||
                        true == NoDuplicates && false == sublist.Contains(value))
                    {
                        sublist.Add(value);
                    }
                }
            }
            else if (!dictionary.TryAdd(key, new List<TValue> { value }))
            {
                dictionary.AddOrUpdateList(key, value, NoDuplicates);
            }
        }

        /// <summary>
        /// The filter is materialized before AddRange and checks only what the list held before the
        /// call, so duplicates inside value itself all get in. For example, if the list is [1] and
        /// value is [2, 2, 1], the list becomes [1, 2, 2]. For a new key the caller's list itself
        /// is stored.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this ConcurrentDictionary<TKey, List<TValue>> dictionary, TKey key, List<TValue> value
            , bool NoDuplicate = true)
        {
            List<TValue> sublist;
            if (dictionary.TryGetValue(key, out sublist))
                lock (sublist)
                    if (NoDuplicate)
                        sublist.AddRange(value.Where(x =>
                                !sublist.Contains(x)).ToList());
                    else
                        sublist.AddRange(value);
            else if (!dictionary.TryAdd(key, value))
                dictionary.AddOrUpdateList(key, value, NoDuplicate);
        }

        /// <summary>
        /// No locking and NoDuplicates defaults to false, so every value is appended unless the
        /// caller asks otherwise. A new key gets a one-item list.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this IDictionary<TKey, List<TValue>> dictionary, TKey key, TValue value
              , bool NoDuplicates = false)
        {
            List<TValue> sublist;

            if (dictionary.TryGetValue(key, out sublist))
            {
                if (false == NoDuplicates ||
                    true == NoDuplicates && false == sublist.Contains(value))
                {
                    sublist.Add(value);
                }
            }
            else
            {
                dictionary.Add(key, new List<TValue> { value });
            }
        }

        /// <summary>
        /// Appends every item, duplicates included. A new key stores the caller's list instance.
        /// </summary>
        public static void AddOrUpdateList<TKey, TValue>(this IDictionary<TKey, List<TValue>> dictionary, TKey key, List<TValue> value)
        {
            List<TValue> sublist;
            if (dictionary.TryGetValue(key, out sublist))
                sublist.AddRange(value);
            else
                dictionary.Add(key, value);
        }

        /// <summary>
        /// the extension appends unique items from the items param the source param as per predicate
        /// Example:
        ///  mainTradeMsg.Legs.AddUniqueBy((x, y) =>
        ///            (x.SecurityID.Equals(y.SecurityID) &&
        ///              x.SecurityIDSource.Equals(y.SecurityIDSource) &&
        ///            x.LegQty.Equals(y.LegQty)) ||
        ///            x.SecurityDescription.Equals(y.SecurityDescription), newTM.Legs);
        ///
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="predicate"></param>
        /// <param name="items"></param>
        public static void AddUniqueBy<T>(this ICollection<T> source, Func<T, T, bool> predicate, IEnumerable<T> items)
        {
            // Each candidate is tested against source as it stands at that moment, including items
            // already added from this same batch. For example, items [x, x'] where the predicate
            // equates them adds only x. The cost is proportional to source size times items count.
            foreach (T item in items)
            {
                if (!source.Any(s => predicate(s, item)))
                    source.Add(item);
            }
        }
        #endregion

        #region Helpers for Enum

        /// <summary>
        /// Checks presence only; an attribute with an empty value still counts.
        /// </summary>
        public static bool IsXAttributeExist(this XElement xe, string AttrName)
        {
            return xe.Attribute(AttrName) != null;
        }

        /// <summary>
        /// Checks at run time that T is an enum. Enum.GetValues returns a T[] for an enum T, so the
        /// as cast yields the sequence the list is built from.
        /// </summary>
        public static List<T> EnumToList<T>()
        {
            Type enumType = typeof(T);

            // Can't use type constraints on value types, so have to do check like this
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            return new List<T>(Enum.GetValues(enumType) as IEnumerable<T>);
        }

        /// <summary>
        /// No enum check here: Enum.GetValues throws ArgumentException when T is not an enum type.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
                    where T : struct, IConvertible
        {
            foreach (var item in Enum.GetValues(typeof(T)))
                yield return (T)item;
        }
        #endregion

        #region Simple type extensions
        public static double roundValue(this double rawValue, double valueTick)
        {
            // Non-positive ticks and infinite values give 0. The arithmetic is done in decimal so
            // ticks such as 0.1 divide exactly. NaN or values outside decimal's range make the
            // decimal cast throw.
            if (valueTick <= 0 || double.IsInfinity(rawValue))
                return 0;

            decimal decValue = (decimal)rawValue;
            decimal decTick = (decimal)valueTick;
            // Rounds to the nearest multiple of the tick. Decimal.Round defaults to banker's
            // rounding, so halves go to the even quotient: 1.25 with tick 0.5 gives quotient 2.5,
            // rounded to 2, result 1.0, while 1.75 gives 3.5, rounded to 4, result 2.0.
            return Decimal.ToDouble(Decimal.Multiply(Decimal.Round(Decimal.Divide(decValue, decTick), 0), decTick));
        }
        /// <summary>
        /// returns a -1 if not valid conversion
        /// extensions method for strings,converts strings to ints
        /// </summary>
        /// <param name="strToConvert"></param>
        /// <returns></returns>
        public static int ToInteger(this string strToConvert)
        {
            int iRet = -1;
            // A null or empty string skips TryParse and keeps the initial -1. A failed parse has
            // already set iRet to 0, so it is reset to -1 here. A genuine "-1" input cannot be
            // told apart from a failure.
            if (!string.IsNullOrEmpty(strToConvert) && !int.TryParse(strToConvert, out iRet))
            {
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// returns a -1 if not valid conversion
        /// extensions method for strings,converts strings to doubles
        /// </summary>
        /// <param name="strToConvert"></param>
        /// <returns></returns>
        public static double ToDouble(this string strToConvert)
        {
            double iRet = -1;
            // Same -1 convention as ToInteger, parsing with the current culture, so "1,5" and
            // "1.5" may read differently on different machines.
            if (!string.IsNullOrEmpty(strToConvert) && !double.TryParse(strToConvert, out iRet))
            {
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        ///         This can be "strings".truncate(10)
        ///          outputs "string"
        ///         OR
        ///         "this is verylong string".Truncate(4);
        ///         outputs "this"
        /// </summary>
        /// <param name="source"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Truncate(this string source, int length)
        {
            // Length counts UTF-16 code units, so a cut can fall between the two halves of a
            // surrogate pair. A source no longer than length is returned unchanged.
            if (source.Length > length)
            {
                source = source.Substring(0, length);
            }
            return source;
        }
        #endregion


        #region LINQ extensions

        #region ForEach
        /// <summary>
        /// extension method for the ForEach call on an enumerable type (instead of casting
        /// first to a List)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // Runs eagerly over the whole source, then returns the same source object, not a new
            // sequence. Enumerating the result again re-runs a lazy source's query without running
            // the action again. A null action throws before any element is visited.
            if (action == null)
                throw new ArgumentNullException("action");
            foreach (var element in source)
                action(element);
            return source;
        }
        #endregion

        #region PropertyInfo
        public static T GetCustomAttribute<T>(this PropertyInfo propertyInfo, bool inherit)
            where T : Attribute
        {
            // Returns the first matching attribute when several are applied, or null when none is;
            // inherit controls whether base declarations are searched.
            var attributes = propertyInfo.GetCustomAttributes(typeof(T), inherit);
            return attributes.Length > 0 ? (attributes[0] as T) : null;
        }

        /// <summary>
        /// Builds a new XmlSerializer for T on every call and reads from a reader over the element.
        /// The element's name must be the root name the serializer expects for T, or Deserialize
        /// throws InvalidOperationException.
        /// </summary>
        public static T FromXElement<T>(this XElement xElement)
        {
            // Create serializer and pass the type
            // in the constructor
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            // Create a reader over the element and deserialize it
            return (T)xmlSerializer.Deserialize(xElement.CreateReader());
        }
        #endregion
        #endregion



        #region String extensions
        public static string ExtractNumbersAsStr(this string expr)
        {
            // Splits on every character other than '-', '?' or a digit, and joins the pieces with
            // no separator, so only those three kinds of characters survive in their original
            // order. For example, "ab12-3c4" becomes "12-34".
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(expr, "[^-?\\d]"));
        }

        public static int ExtractNumbersAsInt(this string expr)
        {
            // The filtered text must parse as an int. "id 42" gives 42, "v1.2" gives 12 because
            // the dot is removed, and "12-34" fails to parse and gives -1.
            return (string.Join(null, System.Text.RegularExpressions.Regex.Split(expr, "[^-?\\d]"))).ToInteger();
        }

        public static double ExtractNumbersAsDouble(this string expr)
        {
            // The decimal point is among the removed characters, so "1.5 kg" becomes "15" and
            // returns 15. A string with no digits gives an empty string and therefore -1.
            return (string.Join(null, System.Text.RegularExpressions.Regex.Split(expr, "[^-?\\d]"))).ToDouble();
        }

        public static int ExtractNumberAtEnd(this string expr)
        {
            // Regex.Match returns the first run of digits anywhere in the string, not the last:
            // "a12b34" gives 12. A digit run too long for an int makes Convert.ToInt32 throw
            // OverflowException.
            if (expr.Any(Char.IsDigit))
                return Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(expr, @"\d+").Value);
            else
                return -1;
        }

        public static int ExtractNumberAtStart(this string expr)
        {
            // Only digits at index 0 count: "42abc" gives 42, while "a42" and "" give -1.
            if (expr.Length > 0 && Char.IsDigit(expr[0]))
                return Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(expr, @"^\d+").Value);
            else
                return -1;
        }


        public static string ExtractNumbersAtEnd(this string expr)
        {
            if (string.IsNullOrEmpty(expr))
            {
                return string.Empty;
            }
            // Walks back from the last character over trailing digits and returns that suffix as a
            // string. "abc123" gives "123", "123abc" gives "" and "999" gives "999".
            int commaIndex = expr.Length - 1;

            while (commaIndex >= 0 && Char.IsDigit(expr[commaIndex]))
            {
                commaIndex -= 1;
            }

            return expr.AsSpan(commaIndex + 1).ToString();
        }

        /// <summary>
        /// Null or empty input returns the fallback, which is itself null when none is passed.
        /// </summary>
        public static string OrDefault(this string str, string @default = default)
        {
            if (!string.IsNullOrEmpty(str))
                return str;
            else
                return @default;
        }
        public static bool NotEquals(this string Source, string Target = "")
        {
            // A null Source is treated as empty, so null.NotEquals() is false. The comparison is
            // ordinal and case-sensitive, and a null Target always gives true.
            if (string.IsNullOrEmpty(Source))
                Source = string.Empty;
            return !Source.Equals(Target);
        }

        public static bool FastEquals(this string Str1, string Str2)
        {
            // Ordinal, case-sensitive comparison. Two nulls are equal, and a null is never equal
            // to a non-null.
            return string.CompareOrdinal(Str1, Str2) == 0 ? true : false;
        }
        public static bool EqualsIgnoreCase(this string Str1, string Str2)
        {
            // string.Compare with ignoreCase uses the current culture's casing rules, not ordinal
            // ones.
            return string.Compare(Str1, Str2, true) == 0 ? true : false;
        }
        public static bool NotEqualsIgnoreCase(this string Str1, string Str2)
        {
            return string.Compare(Str1, Str2, true) != 0 ? true : false;
        }
        public static bool IsIncluded(this string Source, IEnumerable<string> Collection)
        {
            bool found = false;
            // Ordinal membership test that stops at the first hit. Count and ElementAt walk a
            // plain sequence from its start each time, so for a non-list source the cost grows
            // with the square of its length.
            for (int i = 0, len = Collection.Count(); i < len && !found; i++)
            {
                found = Source.FastEquals(Collection.ElementAt(i));
            }
            return found;
        }

        public static bool FastNotEquals(this string Str1, string Str2)
        {
            return string.CompareOrdinal(Str1, Str2) != 0 ? true : false;
        }

        public static bool FastEquals(this string Str1, string Str2, bool IgnoreCase)
        {
            // Despite the name, this overload compares with the current culture, with or without
            // case.
            return string.Compare(Str1, Str2, IgnoreCase) == 0 ? true : false;
        }

        public static bool FastNotEquals(this string Str1, string Str2, bool IgnoreCase)
        {
            return string.Compare(Str1, Str2, IgnoreCase) != 0 ? true : false;
        }

        public static ObservableCollection<T> DeepCopy<T>(IEnumerable<T> list) where T : ICloneable
        {
            // Each item is copied through its own Clone, so how deep the copy goes depends on that
            // implementation. The result is a new ObservableCollection in the same order.
            return new ObservableCollection<T>(list.Select(x => (T)x.Clone()));
        }

        public static IEnumerable<TSource> Distinct<TSource>(this IEnumerable<TSource> enumerable, Func<TSource, TSource, bool> comparer)
        {
            // Wraps the two-argument predicate in a LambdaComparer so the standard Distinct can
            // use it.
            return enumerable.Distinct(new LambdaComparer<TSource>(comparer));

        }

        public static string AddTrailingSlashToPath(this string strPath)
        {
            // Only a backslash counts as a trailing separator: "C:\dir" and "C:/dir/" both get a
            // backslash appended. A null input becomes a single backslash, because concatenating
            // with null yields the other operand.
            if (strPath is null
                || !strPath.EndsWith(@"\")
                )
            {
                strPath += @"\";
            }

            return strPath;
        }

        #region Generic Conversion

        public static Nullable<T> GetValueOrNull<T>(this string valueAsString) where T : struct
        {
            // Null or empty text gives null. Other text is converted by FixedConvert and unboxed
            // to T, so the conversion must return exactly a T.
            if (string.IsNullOrEmpty(valueAsString))
                return null;

            return (T)Framework.UI.FixedConvert.ChangeType(valueAsString, typeof(T));
        }
        #endregion

        #endregion

        #region Xml extensions

        public static bool IsXElementDeepEqual(this XElement xe1, XElement xe2)
        {
            // A null on either side gives false, even when both are null.
            if (xe1 is null
                || xe2 is null)
            {
                return false;
            }
            return XNode.DeepEquals(xe1, xe2);
        }

        public static bool IsXElementEqual(this XElement xe1, XElement xe2)
        {
            var eqComparer = new XNodeEqualityComparer(); //XName is encapsulating the namespace and the localname unlike deep equal 
                                                          //in which it checks the qualified name
            return eqComparer.Equals(xe1, xe2);
        }

        public static bool IsXElementsNormalizedEqual(this XElement xe1, XElement xe2, XmlSchemaSet xss)
        {
            if (xe1 is null || xe2 is null)
            {
                return false;
            }

            // Validating with addSchemaInfo set attaches schema type information to every element
            // and attribute of the owning document. NormalizeElement depends on that information.
            // Both elements must therefore belong to an XDocument, and the whole document is
            // validated, not just the element.
            xe1.Document.Validate(xss, (s, e) =>
            {
                // The handler only reads the severity, so validation errors are not reported and
                // invalid documents are still normalized and compared.
                var currentError = e.Severity;
            }, true);

            xe2.Document.Validate(xss, (s, e) =>
            {
                var currentError = e.Severity;
            }, true);

            // Both trees are rebuilt in a canonical form before the deep comparison. Typed values
            // are written the same way, attributes are sorted, and comments and schema hints are
            // dropped. For example, boolean attributes "1" and "true" compare equal after this
            // step.
            XElement normalisedUpgraded = NormalizeElement(xe1, true);
            XElement newsetupupgrade = NormalizeElement(xe2, true);

            return XNode.DeepEquals(normalisedUpgraded, newsetupupgrade);
        }

        private static IEnumerable<XAttribute> NormalizeAttributes(XElement element, bool havePSVI)
        {
            // Drops namespace declarations and the two schema-location attributes, and sorts the
            // rest by namespace then local name, so attribute order in the source no longer
            // matters.
            return from a in element.Attributes()
                   where !a.IsNamespaceDeclaration &&
                       a.Name != ControlsHelper.Xsi.schemaLocation &&
                       a.Name != ControlsHelper.Xsi.noNamespaceSchemaLocation
                   orderby a.Name.NamespaceName, a.Name.LocalName
                   select havePSVI ?
                     a.GetSchemaInfo()?.SchemaType == null ? null :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.Boolean ? new XAttribute(a.Name, (bool)a) :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.DateTime ? new XAttribute(a.Name, (DateTime)a) :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.Decimal ? new XAttribute(a.Name, Decimal.Parse(a.Value, System.Globalization.NumberStyles.Any)) :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.Double ? new XAttribute(a.Name, (Double)a) :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.Float ? new XAttribute(a.Name, (float)a) :
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.HexBinary ||
                     a.GetSchemaInfo().SchemaType?.TypeCode == XmlTypeCode.Language ? new XAttribute(a.Name, ((string)a).ToLower()) :
                     a : a;
        }

        private static XNode NormalizeNode(XNode node, bool havePSVI)
        {
            // Comments and processing instructions become null and are dropped by the XElement
            // constructor. Text and other nodes are returned as they are; adding a node that still
            // has a parent makes LINQ to XML clone it, so the source tree is left untouched.
            if (node is XComment || node is XProcessingInstruction)
                return null;

            XElement e = node as XElement;
            if (e != null)
                return NormalizeElement(e, havePSVI);

            return node;
        }

        private static XElement NormalizeElement(XElement element, bool havePSVI)
        {
            // An element with no schema info normalizes to null and so vanishes from its parent's
            // copy.
            if (havePSVI)
            {
                var temp = element.GetSchemaInfo();
                if (temp is null || temp.SchemaType is null)
                {
                    return null;
                }
                switch (temp.SchemaType.TypeCode)
                {
                    // For simple-typed elements the whole content is replaced by the parsed value
                    // written back in canonical form. A boolean element containing "0" becomes
                    // "false", and hexBinary and language values are lowercased.
                    case XmlTypeCode.Boolean:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            (bool)element);
                    case XmlTypeCode.DateTime:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            (DateTime)element);
                    case XmlTypeCode.Decimal:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            (decimal)element);
                    case XmlTypeCode.Double:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            (double)element);
                    case XmlTypeCode.Float:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            (float)element);
                    case XmlTypeCode.HexBinary:
                    case XmlTypeCode.Language:
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            ((string)element).ToLower());
                    default:
                        // Complex or unlisted types keep their structure and normalize each child
                        // node in turn.
                        return new XElement(element.Name,
                                            NormalizeAttributes(element, true),
                                            from n in element.Nodes() select NormalizeNode(n, true));
                }
            }
            // Without schema info only the attribute filtering and sorting and the removal of
            // comments and processing instructions apply; values are kept as written.
            return new XElement(element.Name,
                NormalizeAttributes(element, false),
                from n in element.Nodes() select NormalizeNode(n, false));
        }

        /// <summary>
        /// «XmlDeepCopy+Merges_XML».«extension method»
        /// This method merges a source xml NODE into a target XML NODE recursively 
        /// </summary>
        /// <param name="xeTarget"></param>
        /// <param name="xeSource"></param>
        /// <returns></returns>

        public static bool Merge(this XElement xeTarget, XElement xeSource)
        {
            // Stays true whenever the two root local names match; failures in nested merges are
            // not reported here.
            bool bRet = true;
            //"Given two XML fragments $target and $change, merge $change 
            // into $target producing $merged as output.
            // ...Change merging to look only at the distinguishing attribute 
            //    -- don't match every attribute.
            // ...Use @foo attributes to distinguish which children to merge, 
            //    but don't exclude @foo from the merged output."
            if (xeTarget is null || xeSource is null ||
                !xeTarget.Name.LocalName.Equals(xeSource.Name.LocalName))
            {
                // A null on either side, or a different root local name, leaves the target
                // untouched and returns false.
                bRet = false;
            }
            else
            {
                //If the merge attribute is present,
                //... if there is a corresponding child in $target,
                //... ... then recurse, merging attribute lists and
                //    ...concatenating child lists
                //... else insert the new child at the end of the child list
                //else insert the new child at the end of the child list
                if (xeSource.HasElements)
                {
                    // A source child with no same-named child in the target is deep-copied and
                    // appended. Otherwise it is merged recursively into the first target child
                    // with that local name, so several same-named source children all merge into
                    // that one target child. For example, target <a x="1"><b/></a> and source <a
                    // y="2"><c/></a> give <a x="1" y="2"><b/><c/></a>.
                    xeSource.Elements().ForEach(xe =>
                    {
                        if (null == xeTarget.Element(xe.Name.LocalName))
                            xeTarget.Add(new XElement(xe));
                        else
                            Merge(xeTarget.Element(xe.Name.LocalName), xe);
                    });
                }
                //`Merge` attribute lists by setting, replacing or adding each attribute in $change
                //`Don't merge text() nodes--either the input $change has text, or
                //...the text is an implicit merge key, or ignore both the $target
                //...and $change text.
                if (xeSource.HasAttributes)
                {
                    // Every source attribute is set on the target by local name, overwriting any
                    // existing value. Target-only attributes are kept.
                    xeSource.Attributes().ForEach(attr =>
                    {
                        xeTarget.SetAttributeValue(
                            attr.Name.LocalName, attr.Value);
                    });
                }
            }
            return bRet;
        }

        /// <summary>
        /// This method will compare recursively the target XML with its corresponding source XML
        /// </summary>
        /// <param name="xeTarget"></param>
        /// <param name="xeSource"></param> param
        /// <param name="listOfElementsToIgnore"></param>param
        /// <param name="listOfAttributesToIgnore"></param>param
        /// <param name="ListOfElementMappedToAttribute"></param>param
        /// <returns></returns>
        public static bool XElementsEqual(this XElement xeTarget, XElement xeSource, List<string> listOfElementsToIgnore = default
            , List<string> listOfAttributesToIgnore = default
            , Dictionary<string, string> ListOfElementMappedToAttribute = default
            , Dictionary<string, string> ListOfElementsInSequence = default
            , eCompareXML eCXML = eCompareXML.None)
        {
            // Null on either side returns false before any counting.
            if (xeTarget == null || xeSource == null)
            {
                return false;
            }

            bool bRet = true;
            // Both trees are flattened into their element and all descendant elements in document
            // order. These are lazy sequences, and each Count or ElementAt below walks them again
            // from the start.
            IEnumerable<XElement> xeTargetElements = xeTarget.DescendantNodesAndSelf().OfType<XElement>();
            IEnumerable<XElement> xeSourceElements = xeSource.DescendantNodesAndSelf().OfType<XElement>();
            // Every attribute of every element in each tree, used only for the size check below.
            IEnumerable<XAttribute> xtarvar = xeTarget.DescendantsAndSelf().Attributes();
            IEnumerable<XAttribute> xsoBillingAssetvar = xeSource.DescendantsAndSelf().Attributes();

            int iCountElementsTarget = xeTargetElements == null ? 0 : xeTargetElements.Count();
            int iCountElementsSource = xeSourceElements == null ? 0 : xeSourceElements.Count();
            int iCountAttrTarget = xtarvar == null ? 0 : xtarvar.Count();
            int iCountAttrSource = xsoBillingAssetvar == null ? 0 : xsoBillingAssetvar.Count();
            // With no flags, both the element and the attribute totals must match. Because the
            // attribute-flag branch is tested first, setting both an attribute flag and an element
            // flag compares only attribute totals.
            if (eCXML == eCompareXML.None)
                bRet = iCountElementsTarget == iCountElementsSource && iCountAttrTarget == iCountAttrSource;
            else if ((eCXML & eCompareXML.IgnoreIfMissingAttributeFromTarget) == eCompareXML.IgnoreIfMissingAttributeFromTarget ||
                 (eCXML & eCompareXML.IgnoreIfMissingAttributeFromSource) == eCompareXML.IgnoreIfMissingAttributeFromSource)
                bRet = iCountAttrTarget == iCountAttrSource;
            else if ((eCXML & eCompareXML.IgnoreIfMissingElementFromTarget) == eCompareXML.IgnoreIfMissingElementFromTarget ||
                 (eCXML & eCompareXML.IgnoreIfMissingElementFromSource) == eCompareXML.IgnoreIfMissingElementFromSource)
                bRet = iCountElementsTarget == iCountElementsSource;

            // When either element flag is set, or the element totals differ, source elements are
            // found by name rather than by position.
            bool bIgnoreIfMissingElement = (eCXML & eCompareXML.IgnoreIfMissingElementFromTarget) == eCompareXML.IgnoreIfMissingElementFromTarget
                                        || (eCXML & eCompareXML.IgnoreIfMissingElementFromSource) == eCompareXML.IgnoreIfMissingElementFromSource;
            bool bUnequelMissingElementFromTargetAndorSource = iCountElementsTarget != iCountElementsSource;

            if (bRet) //Have to do the loop below since a missed item can represent the same count which is meaningless
            {

                for (int i = 0; i < xeTargetElements.Count(); i++)
                {
                    var TargetXE = xeTargetElements.ElementAt(i);
                    string xeTargetName = TargetXE.Name.LocalName;
                    if (!string.IsNullOrEmpty(xeTargetName))
                    {
                        // A name on the ignore list skips that element's own attributes only. Its
                        // descendants are separate entries in the flat list and are still checked.
                        if (!(null != listOfElementsToIgnore
                                        && listOfElementsToIgnore.Count() > 0
                                        && listOfElementsToIgnore.Any(ign => ign.Equals(xeTargetName))))
                        {
                            // ListOfElementMappedToAttribute maps an element's local name to a key
                            // attribute name. Mapped elements are paired with the source element
                            // whose key attribute has the same value. The target element must
                            // carry that key attribute, since its value is read directly.
                            bool bMapped = null != ListOfElementMappedToAttribute
                                            && ListOfElementMappedToAttribute.Any(kv => TargetXE.Name.LocalName.Equals(kv.Key));
                            string MappingAttr = bMapped ? ListOfElementMappedToAttribute[TargetXE.Name.LocalName] : string.Empty;
                            XElement SourceXE = default;
                            // Paired by position only when the element totals are equal and no
                            // element flag is set. For example, target <r><a k="1"/><a k="2"/></r>
                            // and source with the two a elements swapped fail by position, but
                            // pass by lookup when a is mapped to k. An unmapped lookup always
                            // returns the first same-named source element.
                            if (!bIgnoreIfMissingElement && !bUnequelMissingElementFromTargetAndorSource)
                            {
                                SourceXE = xeSourceElements.ElementAt(i);
                            }
                            else
                                SourceXE = bMapped ? xeSourceElements.FirstOrDefault(sourceXE => sourceXE.Name.LocalName.Equals(xeTargetName)
                                                        && sourceXE.IsXAttributeExistAndNotNull(MappingAttr)
                                                        && sourceXE.Attribute(MappingAttr).Value.Equals(TargetXE.Attribute(MappingAttr).Value))
                                                        : xeSourceElements.FirstOrDefault(sourceXE => sourceXE.Name.LocalName.Equals(xeTargetName));

                            if (SourceXE == null)
                            {
                                // A target element with no partner fails the comparison unless
                                // IgnoreIfMissingElementFromSource is set. The failing name goes
                                // to Trace under the category "Missing XElement".
                                if ((eCXML & eCompareXML.IgnoreIfMissingElementFromSource) != eCompareXML.IgnoreIfMissingElementFromSource)
                                {
                                    System.Diagnostics.Trace.WriteLine(xeTargetName, "Missing XElement");
                                    bRet = false;
                                    break;
                                }
                            }
                            else
                            {
                                // Only the target's attributes are checked against the source.
                                // Extra source attributes show up only through the count check
                                // above.
                                foreach (var TargetXA in TargetXE.Attributes())
                                {
                                    if (!(null != listOfAttributesToIgnore &&
                                    listOfAttributesToIgnore.Count() > 0
                                     && listOfAttributesToIgnore.Any(ign => ign.Equals(TargetXA.Name.LocalName))))
                                    {
                                        if (SourceXE.IsXAttributeExist(TargetXA.Name.LocalName))
                                        {
                                            var soAttrFound = SourceXE.Attribute(TargetXA.Name.LocalName);
                                            // Text is compared case-insensitively under the
                                            // current culture first; unequal text then gets the
                                            // numeric tests below.
                                            if (TargetXA.Value.Equals(soAttrFound.Value, StringComparison.CurrentCultureIgnoreCase))
                                                continue;
                                            else
                                            {
                                                int iTarget = -1;
                                                int iSource;
                                                // Values that differ as text can still match as
                                                // numbers: "007" and "7" are equal as ints, and
                                                // "1.50" and "1.5" are equal as doubles. Both parses
                                                // use the current culture.
                                                if (int.TryParse(TargetXA.Value, out iTarget)
                                                    && int.TryParse(soAttrFound.Value, out iSource)
                                                    && iTarget == iSource)
                                                {
                                                    bRet = true;
                                                    continue;
                                                }

                                                //the converstion to double is necessary since Double.TryParse("3,344,1213.3443") is successfull if it's a decimal

                                                if (double.TryParse(TargetXA.Value, out double aTarget)
                                                   && double.TryParse(soAttrFound.Value, out double aSource)
                                                   && aTarget == aSource)
                                                {
                                                    bRet = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    bRet = false;
                                                    break;
                                                }
                                            }
                                        }
                                        else if ((eCXML & eCompareXML.IgnoreIfMissingAttributeFromSource) != eCompareXML.IgnoreIfMissingAttributeFromSource)
                                        {
                                            bRet = false;
                                            break;
                                        }

                                    }
                                } //foreach TargetXA
                                // A failed attribute stops the outer element loop too, so the
                                // first mismatch decides the result.
                                if (!bRet)
                                    break;
                            }
                        }
                    } //missing element

                } //element tag loop
            } //xelement Equal	
            return bRet;
        }

        /// <summary>
        /// «XmlDeepCopy+Matching_XML_Attributes».«extension method»
        /// This method is copying the missing attibutes from the source elements that contain the same count.
        /// </summary>
        /// <param name="xeTarget"></param>
        /// <param name="xeSource"></param>
        /// <param name="ListOfAttrNamesToExclude"></param>
        /// <returns></returns>
        public static bool CloneXElementsMatchingAttributes(this XElement xeTarget, XElement xeSource, List<string> ListOfAttrNamesToExclude)
        {
            // Uses the MatchingAttributes mode, which writes only source attributes that are
            // missing from the target or differ from it.
            return CloneXElementsMatchingAttributes(xeTarget, xeSource, ListOfAttrNamesToExclude, eCloneXElementsAttributes.MatchingAttributes);
        }
        public static bool CloneXElementsMatchingAttributes(this XElement xeTarget, XElement xeSource, List<string> ListOfAttrNamesToExclude, eCloneXElementsAttributes eClone)
        {
            bool bRet = true;
            // Elements are paired strictly by document-order position, so both trees need the same
            // shape. A different total returns false with nothing changed.
            IEnumerable<XElement> xeTargetElements = xeTarget.DescendantNodesAndSelf().OfType<XElement>();
            IEnumerable<XElement> xeSourceElements = xeSource.DescendantNodesAndSelf().OfType<XElement>();
            int iCountElements = xeTargetElements.Count();
            bool bEmptyExcludeList = ListOfAttrNamesToExclude is null;
            bool bMatchingAttributes = eClone == eCloneXElementsAttributes.MatchingAttributes;
            bool bMatchingAttributesAndNullMissing = eClone == eCloneXElementsAttributes.MatchingAttributesAndNullMissing;
            bool bCopyMissingAttribute = eClone == eCloneXElementsAttributes.CopyMissingAttribute;
            if (iCountElements == xeSourceElements.Count())
            {
                for (int i = 0; i < iCountElements; i++)
                {
                    if (i >= xeTargetElements.Count() || i >= xeSourceElements.Count())
                        break;
                    //Get the current tag in the target xml
                    XElement TargetXE = xeTargetElements.ElementAt(i);
                    XElement SourceXE = xeSourceElements.ElementAt(i);
                    // Stops at the first pair with different local names. Pairs already processed
                    // keep their changes; nothing is rolled back.
                    if (!TargetXE.Name.LocalName.Equals(SourceXE.Name.LocalName))
                    {
                        bRet = false;
                        break;
                    }
                    //Get the attributes for the current tag and search for any missing attributes.
                    foreach (XAttribute xaFound in SourceXE.Attributes())
                    {
                        if (!string.IsNullOrEmpty(xaFound.Name.LocalName))
                        {
                            // A null exclusion list means no attribute is excluded. Names are
                            // matched exactly by local name.
                            if (bEmptyExcludeList ||
                                !ListOfAttrNamesToExclude.Any(exc => exc.Equals(xaFound.Name.LocalName)))
                            {
                                // In the two matching modes only attributes that are missing from
                                // the target or have a different value are written;
                                // CopyMissingAttribute writes every non-excluded source attribute.
                                if ((bMatchingAttributes || bMatchingAttributesAndNullMissing) &&
                                   (false == TargetXE.IsXAttributeExist(xaFound.Name.LocalName) ||
                                    true == TargetXE.IsXAttributeExist(xaFound.Name.LocalName) && false == TargetXE.Attribute(xaFound.Name.LocalName).Value.Equals(xaFound.Value))
                                    || bCopyMissingAttribute)
                                {
                                    // The value is set by local name, so a namespaced source
                                    // attribute is written into the target with no namespace.
                                    TargetXE.SetAttributeValue(xaFound.Name.LocalName, xaFound.Value);
                                }
                            }
                        }
                    }
                    //  «XmlDeepCopy+Matching_XML_Attributes_And_Taking_Source_As_Truth».«extension method»
                    if (bMatchingAttributesAndNullMissing)
                    {
                        // Target attributes whose local names the source lacks are removed,
                        // because SetAttributeValue with null deletes an attribute. The exclusion
                        // list does not protect them from this removal.
                        var targetAttrNames = TargetXE.Attributes().Select(attr => attr.Name.LocalName).ToList();
                        var srcAttrNames = SourceXE.Attributes().Select(attr => attr.Name.LocalName);
                        if (targetAttrNames != null && srcAttrNames != null)
                            targetAttrNames.Except(srcAttrNames).ForEach(missingSrcAttr =>
                            {
                                TargetXE.SetAttributeValue(missingSrcAttr, null);
                            });
                    }
                }
            }
            else
                bRet = false;
            return bRet;
        }
        #endregion

        #region visualTree Utils

        /// <summary>
        /// Climbs visual parents until there are none and returns the topmost visual, or obj itself
        /// when it has no parent.
        /// </summary>
        public static DependencyObject FindVisualRoot(DependencyObject obj)
        {
            while (true)
            {
                var parent = VisualTreeHelper.GetParent(obj);
                if (parent is null)
                {
                    return obj;
                }

                obj = parent;
            }
        }


        public static System.Windows.Window GetParentWindow(System.Windows.FrameworkElement current)
        {
            // Recurses through logical Parent links as long as each parent is a FrameworkElement.
            // A chain that ends, or reaches a parent of another kind, gives null.
            if (current is System.Windows.Window)
            {
                return current as System.Windows.Window;
            }
            if (current.Parent is FrameworkElement)
            {
                return GetParentWindow(current.Parent as System.Windows.FrameworkElement);
            }

            return null;
        }
        public static object FindSpecificElement(this XObject xo, string xeName)
        {
            // An attribute hands the search to its owning element.
            if (xo is XAttribute)
            {
                return FindSpecificElement(xo.Parent, xeName);
            }
            else if (xo is XElement)
            {
                // Searches the element and its ancestors by local name. SingleOrDefault throws
                // InvalidOperationException when more than one of them has that name, and the
                // return is null when none does.
                return (xo as XElement).AncestorsAndSelf().SingleOrDefault(xele => xele.Name.LocalName.Equals(xeName));
            }
            return null;
        }

        /// <summary>
        /// Builds a skeleton of the path from xo up to the ancestor named xeName. Each level is a
        /// fresh element holding only the key attributes listed for that element name in
        /// EleAttrMapping, which pairs an element local name with an attribute name to copy. For
        /// example, with &lt;root&gt;&lt;order id="7"&gt;&lt;leg
        /// qty="3"/&gt;&lt;/order&gt;&lt;/root&gt;, xo the qty attribute, xeName "order" and
        /// mapping ("order","id"), the result is &lt;order id="7"&gt;&lt;leg
        /// qty="3"/&gt;&lt;/order&gt;.
        /// </summary>
        public static object FindSpecificElementAndBuildXML(this XObject xo, string xeName, XElement xeBuiltXML, List<KeyValuePair<string, string>> EleAttrMapping)
        {
            var Xo = xo;
            if (Xo.Parent is not null && Xo is XAttribute)
            {
                // When the attribute's own element is the target, a single element is returned,
                // holding its mapped attributes plus the attribute itself. Any xeBuiltXML passed
                // in is not used on this path.
                if (!string.IsNullOrEmpty(Xo.Parent.Name.LocalName) && Xo.Parent.Name.LocalName.Equals(xeName))
                {
                    if (null != EleAttrMapping && EleAttrMapping.Count((KeyValuePair<string, string> kv) => kv.Key.Equals(Xo.Parent.Name.LocalName)) > 0)
                    {
                        XElement xeTemp = new XElement(Xo.Parent.Name.LocalName);
                        EleAttrMapping.ForEach((kv) =>
                        {
                            if (kv.Key.Equals(Xo.Parent.Name.LocalName)
                              && Xo.Parent.Attribute(kv.Value) is not null)
                                xeTemp.Add(new XAttribute(Xo.Parent.Attribute(kv.Value).Name.LocalName, Xo.Parent.Attribute(kv.Value).Value));
                        });
                        if (xeTemp.Attribute((Xo as XAttribute).Name.LocalName) == null)
                            xeTemp.Add(new XAttribute((Xo as XAttribute).Name.LocalName, (Xo as XAttribute).Value));
                        return xeTemp;
                    }
                    else
                        return new XElement(Xo.Parent.Name.LocalName, new XAttribute((Xo as XAttribute).Name.LocalName, (Xo as XAttribute).Value));
                }
                else
                {
                    // The owning element is not the target yet, so a copy holding its mapped
                    // attributes and the attribute is made, and the climb continues from the
                    // element with that copy as the built content.
                    XElement xeTemp = new XElement(Xo.Parent.Name.LocalName);
                    if (null != EleAttrMapping && EleAttrMapping.Count((KeyValuePair<string, string> kv) => kv.Key.Equals(Xo.Parent.Name.LocalName)) > 0)
                    {

                        EleAttrMapping.ForEach((kv) =>
                        {
                            if (kv.Key.Equals(Xo.Parent.Name.LocalName) && Xo.Parent.Attribute(kv.Value) is not null)
                                xeTemp.Add(new XAttribute(Xo.Parent.Attribute(kv.Value).Name.LocalName, Xo.Parent.Attribute(kv.Value).Value));
                        });
                    }
                    if (xeTemp.Attribute((Xo as XAttribute).Name.LocalName) == null)
                        xeTemp.Add(new XAttribute((Xo as XAttribute).Name.LocalName, (Xo as XAttribute).Value));
                    return FindSpecificElementAndBuildXML(Xo.Parent, xeName, xeTemp, EleAttrMapping);
                }
            }
            else if (Xo is XElement)
            {
                // Ancestors runs nearest first, so each step wraps what was built so far in a new
                // element for the next ancestor up. Adding content that already has a parent
                // clones it.
                foreach (var xele in (Xo as XElement).Ancestors())
                {
                    if (!string.IsNullOrEmpty(xele.Name.LocalName))
                    {
                        if (xele.Name.LocalName.Equals(xeName))
                        {
                            if (null != EleAttrMapping && EleAttrMapping.Count((KeyValuePair<string, string> kv) => kv.Key.Equals(xele.Name.LocalName)) > 0)
                            {
                                XElement xeTemp = new XElement(xele.Name.LocalName);
                                EleAttrMapping.ForEach((kv) =>
                                {
                                    if (kv.Key.Equals(xele.Name.LocalName)
                                      && xele.Attribute(kv.Value) is not null)
                                        xeTemp.Add(new XAttribute(xele.Attribute(kv.Value).Name.LocalName, xele.Attribute(kv.Value).Value));
                                });
                                xeBuiltXML = new XElement(xele.Name.LocalName, xeTemp.Attributes(), xeBuiltXML);
                            }
                            else
                                xeBuiltXML = new XElement(xele.Name.LocalName, xeBuiltXML);
                            // The climb stops after wrapping the ancestor named xeName. If no
                            // ancestor has that name, the wrapping continues up to the document
                            // root.
                            break;
                        }

                        if (null != EleAttrMapping && EleAttrMapping.Count((KeyValuePair<string, string> kv) => kv.Key.Equals(xele.Name.LocalName)) > 0)
                        {
                            XElement xeTemp = new XElement(xele.Name.LocalName);
                            EleAttrMapping.ForEach((kv) =>
                            {
                                if (kv.Key.Equals(xele.Name.LocalName)
                                  && xele.Attribute(kv.Value) is not null)
                                    xeTemp.Add(new XAttribute(xele.Attribute(kv.Value).Name.LocalName, xele.Attribute(kv.Value).Value));
                            });
                            xeBuiltXML = new XElement(xele.Name.LocalName, xeTemp.Attributes(), xeBuiltXML);
                        }
                        else
                            xeBuiltXML = new XElement(xele.Name.LocalName, xeBuiltXML);
                    }
                }

                return xeBuiltXML;
            }
            return null;
        }

        public static bool IsModal(this Window window)
        {
            // Reads a non-public field of WPF's Window by its name through reflection, so the
            // result depends on that field existing in the WPF build in use.
            var fieldInfo = typeof(Window).GetField("_showingAsDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)fieldInfo?.GetValue(window);
        }

        public static bool IsZeroOrNaN(this double sender)
        {
            return sender == 0.0d || double.IsNaN(sender);
        }

        public static bool NotNullAndEmpty(this object obj)
        {
            // Collections are judged by Count, and everything else by its ToString text. A string
            // is not an ICollection, so "" gives false and "a" gives true.
            if (obj != null && obj is ICollection)
                return ((ICollection)obj).Count > 0;
            else
                return obj == null || string.IsNullOrEmpty(obj.ToString()) ? false : true;
        }

        public static bool NotNullEmptyWhiteSpace(this string Str)
        {
            // Same result as !string.IsNullOrWhiteSpace(Str).
            return string.IsNullOrEmpty(Str) || string.IsNullOrWhiteSpace(Str) ? false : true;
        }

        public static bool IsKeyValuePairDefault<T, U>(this KeyValuePair<T, U> kvp)
        {
            // Compares with the default pair field by field. A real pair whose key and value are
            // both default values, such as (0, 0) for ints, also counts as default.
            return kvp.Equals(default(KeyValuePair<T, U>));
        }

        public static bool IsKeyValuePairNotDefault<T, U>(this KeyValuePair<T, U> kvp)
        {
            return !kvp.Equals(default(KeyValuePair<T, U>));
        }

        public static string RemoveStrFromEnd(this string str, string toRemove)
        {
            // Case-insensitive suffix test done by lowercasing with the current culture. It then
            // cuts toRemove.Length characters off the original string, so the original casing of
            // the rest is kept.
            return str.ToLower().EndsWith(toRemove.ToLower()) ? str.Substring(0, (str.Length - toRemove.Length)) : str;
        }

        public static string RemoveStrFromBeginning(this string str, string toRemove)
        {
            // Case-insensitive prefix test. The ToCharArray().Count() value is simply
            // toRemove.Length characters.
            return str.ToLower().StartsWith(toRemove.ToLower()) ? str.Substring(toRemove.ToCharArray().Count()) : str;
        }

        public static bool TryGetValueFromAttribute(this XElement element, string attName, StringBuilder output)
        {
            // Cleared first, so on a false return the caller's builder is empty. The value is
            // appended into the same builder the caller passed in.
            output.Clear();
            var attr = element.Attribute(attName);
            if (attr is null)
            {
                return false;
            }
            output = output.Append(attr.Value);
            return true;
        }

        /// <summary>
        /// the output parameter will contain the default T if any exception occured or conversion is unsupported. 
        /// by default it returns default T for ex. bool=false int = 0 string = .NET original string.Empty ""
        /// </summary>
        /// <param name="element"></param>
        /// <param name="attName"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public static bool TryGetValueFromAttribute<T>(this XElement element, string attName, out T output)
        {
            // Returns false only when the attribute is missing. Conversion errors from either
            // branch below are not caught here and reach the caller.
            var attr = element.Attribute(attName);
            if (attr is null)
            {
                output = default(T);
                return false;
            }
            //explicit handling of bool to avoid exception of unsupported convertion
            if (typeof(T) == typeof(bool))
            {
                // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", ignoring surrounding
                // whitespace, and throws FormatException for anything else.
                object oRetVal = XmlConvert.ToBoolean((string)attr.Value);
                output = (T)oRetVal;
                return true;
            }
            output = (T)Framework.UI.FixedConvert.ChangeType(attr.Value, typeof(T));
            return true;
        }

        public static bool TryGetValueFromAttribute<T>(this XElement element, string attName, out T output, T defaultValue)
        {
            var attr = element.Attribute(attName);
            if (attr is null)
            {
                output = defaultValue;
                return false;
            }

            // An empty attribute counts as present: the default is returned, but the result is
            // true.
            if (string.IsNullOrEmpty(attr.Value))
            {
                output = defaultValue;
                return true;
            }

            //explicit handling of bool to avoid exception of unsupported convertion
            if (typeof(T) == typeof(bool))
            {
                object oRetVal = XmlConvert.ToBoolean((string)attr.Value);
                output = (T)oRetVal;
                return true;
            }

            // The bool branch above sits outside this try, so an invalid boolean still throws. Any
            // other conversion failure yields the default with a true result, so true here means
            // the attribute exists, not that it parsed.
            try
            {
                output = (T)Framework.UI.FixedConvert.ChangeType(attr.Value, typeof(T));
                return true;
            }
            catch
            {
                output = defaultValue;
                return true;
            }
        }

        public static string GetAttributeValue(this XElement element, string name)
        {
            // A null element or a missing attribute gives an empty string, never null.
            var attr = element?.Attribute(name);
            return attr == null ? string.Empty : attr.Value;
        }

        /// <summary>
        /// default T is null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetAttributeValue<T>(this XElement element, string name) where T : class
        {
            var attr = element?.Attribute(name);
            // Returns the XAttribute itself when T can hold it, such as XAttribute, XObject or
            // object. Otherwise, for T = string, it returns the value text. Any other T gives
            // null.
            return attr == null ? null : ((attr as T) ?? (attr.Value as T));
        }

        #endregion

        #region IO
        public static byte[] ToByteArray(this BitArray bits)
        {
            // Rounds up to whole bytes: 9 bits need 2 bytes.
            int numBytes = bits.Count / 8;
            if (bits.Count % 8 != 0) numBytes++;

            byte[] bytes = new byte[numBytes];
            int byteIndex = 0, bitIndex = 0;

            for (int i = 0; i < bits.Count; i++)
            {
                // Packs bits most-significant first. Bit 0 becomes 0x80 of byte 0, so bits
                // 1,0,0,0,0,0,0,1,1 give 0x81, 0x80. This is the reverse of BitArray.CopyTo, which
                // puts bit 0 in the lowest position.
                if (bits[i])
                    bytes[byteIndex] |= (byte)(1 << (7 - bitIndex));

                bitIndex++;

                if (bitIndex == 8)
                {
                    bitIndex = 0;
                    byteIndex++;
                }
            }

            return bytes;
        }
        public static int ToInt(this BitArray bitArray)
        {
            int[] array = new int[1];
            // CopyTo puts bit 0 in the least significant position of the int. An array longer than
            // 32 bits does not fit the one-element buffer, and CopyTo throws.
            bitArray.CopyTo(array, 0);

            return array[0];
        }

        /// <summary>
        /// for debugging purposes hence making this method public
        /// this will create a string that has Method name per line
        /// eg:
        /// MainWindow:Window_ContentRendered
        /// Switcher_View:OnApplyTemplate
        /// Switcher_View:Init
        /// SwitcherHandler:CreateControlViews
        /// Switcher_View:Init
        /// TradeView:AddResource
        /// TradeView:OnApplyTemplate
        /// GeneralTradeView:OnApplyTemplate
        /// EquityOptionsView:OnApplyTemplate
        /// Switcher_View:SetDefaultTab
        /// Switcher_View:SetLinkedCurrentTab
        /// Switcher_View:SwitchViews
        /// </summary>
        /// <returns></returns>
        public static string StackTraceToString()
        {
            var sbLocator = new StringBuilder(256);
            StackTrace stackTrace = new StackTrace();
            StackFrame[] stackFrames = stackTrace.GetFrames();
            // Starts at frame 1 to leave out this method itself, and lists callers innermost
            // first, one "Type:Method" line each. Methods with no reflected type get an empty type
            // part.
            if (null != stackFrames)
                for (int i = 1; i < stackFrames.Length; i++)
                {
                    var method = stackFrames[i].GetMethod();
                    sbLocator.Append(string.Format("{0}:{1}\n", method.ReflectedType != null ? method.ReflectedType.Name : string.Empty, method.Name));
                }
            return sbLocator.ToString();
        }

        public static byte[] GetFileHash(string fileName)
        {
            HashAlgorithm sha1;
            // Hashes the whole file content with SHA-1 into 20 bytes. The file is opened for
            // reading with the FileStream default sharing, and a missing file throws.
            sha1 = SHA1.Create();
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                return sha1.ComputeHash(stream);
        }

        public static bool CompareHash(byte[] hash1, byte[] hash2)
        {
            // Byte-wise comparison that includes length. AsSpan turns a null array into an empty
            // span, so a null hash equals an empty one.
            return hash1.AsSpan().SequenceEqual(hash2.AsSpan());
        }

        /// <summary>
        /// The dictionary will contain the key as the full path of the file name whilst
        /// the value is the new file name
        /// Example:
        ///             Data_Order.txt  will be "Data 1 (Order).txt" if initial Data_Order.txt  is the filename( minus the path).
        ///                       For the subsequent calls,the file name will be "Data 2 (Order).txt", "Data 3 (Order).txt"...etc
        /// </summary>
        /// <param name="ListOfFileNames"></param>
        /// <param name="currentCount"></param>
        /// <returns>Dictionary of the source path with its corresponding  well formed  filename</returns>
        public static Dictionary<string, string> GetNextFileNames(List<string> ListOfFileNames, ref int currentCount) //: first= old Name, second=New Name
        {
            // A null or empty list returns an empty dictionary without touching currentCount.
            if (!ListOfFileNames.NotNullAndEmpty())
                return new Dictionary<string, string>();
            Dictionary<string, string> dictToRet = null;
            // Each pass moves to the next number and tries to build a free name for every file. If
            // any name for that number is already taken, the whole set is thrown away and the next
            // number is tried. The number that succeeds stays in currentCount for the caller's
            // next call.
            while (null == dictToRet)
            {
                dictToRet = new Dictionary<string, string>();
                currentCount++;
                foreach (var tupFile in ListOfFileNames)
                {
                    string strDir = Path.GetDirectoryName(tupFile);
                    string strFileName = Path.GetFileNameWithoutExtension(tupFile);
                    string strExt = Path.GetExtension(tupFile);
                    if(strFileName is not null)
                    {
                        // Every file name needs at least one underscore: the part before the first
                        // one is the base and the part after it goes in the brackets. A name
                        // without one makes arrStrFName[1] throw.
                        var arrStrFName = strFileName.Split('_');
                        string strBaseFNameWithoutExt = arrStrFName[0];
                        string strOrderType = arrStrFName[1];
                        string strPrefix = string.IsNullOrEmpty(strBaseFNameWithoutExt) ? string.Empty : strBaseFNameWithoutExt + " ";
                        int iCount = currentCount;
                        // The number counts as taken if the directory already holds any "base N
                        // (anything).ext" file. For example, with Data_Order.txt and N = 1, an
                        // existing "Data 1 (Trade).txt" also blocks N = 1.
                        if (Directory.GetFiles(strDir, strPrefix + iCount + "*" + strExt).Where(x => Regex.IsMatch(x, @"\\" + strPrefix + iCount + @" \(.*?\)" + strExt)).Count() > 0)
                        {
                            dictToRet = null;
                            break;
                        }
                        else
                        {
                            string strJjoin = "{0}\\{1}{2} ({3}){4}";
                            // For example, C:\d\Data_Order.txt with N = 1 becomes C:\d\Data 1
                            // (Order).txt. An empty base drops the prefix and gives "1
                            // (Order).txt".
                            string strNew = string.Format(strJjoin, strDir, strPrefix, currentCount, strOrderType, strExt);
                            if (true == File.Exists(strNew))
                            {
                                dictToRet = null;
                                break;
                            }
                            else
                                dictToRet.Add(tupFile, strNew);
                        }
                    }
                }
            }//while
            return dictToRet;
        }

        public static bool IsAlphaNumeric(this string strToCheck)
        {
            // Needs every character to be a letter or digit and at least one letter, so "123" and
            // "" give false and "a1" gives true.
            return strToCheck.All(char.IsLetterOrDigit)
                   && strToCheck.Any(char.IsLetter);
        }

        #endregion

        #region XAttribute
        public static T? GetXAttrValue<T>(this XAttribute xa) where T : struct
        {
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // A missing attribute gives null, and so does a FormatException raised by the
                // conversion. Other exception types reach the caller.
                return xa != null ? (T)Framework.UI.FixedConvert.ChangeType(xa.Value, type) : (T?)null;
            }
            catch (FormatException)
            {
                return null;
            }
        }
        public static T GetXAttrValueOrDefault<T>(this XAttribute xa, T tDefault) where T : struct
        {
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // Missing attributes and FormatException failures both give tDefault. Other
                // exception types reach the caller.
                return xa is null ? tDefault : (T)Framework.UI.FixedConvert.ChangeType(xa.Value, type);
            }
            catch (FormatException)
            {
                return tDefault;
            }
        }
        #endregion



        #region MISC
        public static List<T> ConvertToEnumList<T>(this List<string> statusList) where T : struct, IConvertible
        {
            var convertedList = new List<T>();

            statusList.ForEach((status) =>
            {
                // Enum.TryParse is case-sensitive here and accepts numeric strings, even numbers
                // that match no declared member. Strings it cannot parse are skipped silently.
                if (Enum.TryParse(status, out T result))
                    convertedList.Add(result);
            });
            return convertedList;
        }

        public static HashSet<T> StringListToHashEnums<T>(this List<String> statusCodes) where T : Enum
        {
            // Only numeric strings whose int value is a declared member survive, so member names
            // such as "Active" are filtered out. T's underlying type must be int, as
            // Enum.IsDefined throws when given a value of another type. Duplicate codes collapse
            // into one set entry.
            return new HashSet<T>(statusCodes.Where(s => !string.IsNullOrWhiteSpace(s) && int.TryParse(s, out int code)
                                                                                        && Enum.IsDefined(typeof(T), code)) //double check if user supplied value is already decimal to avoid exception
                                                       .Select(s => (T)Enum.Parse(typeof(T), s)));
        }



        public static List<T> StringListToListEnums<T>(this List<String> statusCodes) where T : Enum
        {
            // Same filter as StringListToHashEnums, but the input order and any duplicates are
            // kept.
            return new List<T>(statusCodes.Where(s => !string.IsNullOrWhiteSpace(s) && int.TryParse(s, out int code)
                                                                                        && Enum.IsDefined(typeof(T), code)) //double check if user supplied value is already decimal to avoid exception
                                                       .Select(s => (T)Enum.Parse(typeof(T), s)));
        }

        public static Nullable<T> ParseEnum<T>(string input) where T : struct
        {
            if (!typeof(T).IsEnum) throw new ArgumentException("Generic Type 'T' must be an Enum");
            if (!string.IsNullOrEmpty(input))
            {
                // Accepts only member names, compared trimmed and in invariant uppercase, so "
                // red " matches Red. Numeric strings give null.
                if (Enum.GetNames(typeof(T)).Any(e => e.Trim().ToUpperInvariant() == input.Trim().ToUpperInvariant()))
                {
                    return (T)Enum.Parse(typeof(T), input, true);
                }
            }
            return null;
        }

        public static T ParseWithDefault<T>(string value, T defaultValue = default) where T : struct
        {
            // Case-insensitive, and accepts numeric strings too. Unparsable text gives
            // defaultValue, and a T that is not an enum makes TryParse throw ArgumentException.
            return Enum.TryParse(value, true, out T result) ? result : defaultValue;
        }

        public static bool TryEnter(object lockObject,Action work)
        {
            // Does not wait: work runs only if the lock is free at once, and otherwise the method
            // returns false without running it. The finally block releases the lock even when work
            // throws, and the exception then reaches the caller. Monitor locks are re-entrant, so
            // a thread that already holds the lock succeeds.
            if (Monitor.TryEnter(lockObject))
            {
                try
                {
                    /*perform op on the object*/
                    work.Invoke();
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
                return true;
            }
            else
                return false;
        }

        public static bool TryEnter<T>(object lockObject,Action<T> work,T t , TimeSpan timespan) where T: class
        {
             // Waits up to timespan for the lock, then behaves as the overload above.
             if( Monitor.TryEnter(lockObject,timespan))
                {
                    try
                    {
                        /*perform op on the object*/
                        work.Invoke(t);
                }
                    finally
                    {
                        Monitor.Exit(lockObject);
                    }
                return true;
            }
            else
                return false;
        }


        public static bool TryEnter<T,U>(object lockObject,Action<T,U> work, T t , U u, TimeSpan timespan) where T : class where U : class
        {
            // Here the lock is tried without waiting, and timespan is how long the lock stays held
            // after work has run. Other TryEnter callers on the same object get false during that
            // time.
            if (Monitor.TryEnter(lockObject))
            {
                try
                {
                    /*perform op on the object*/
                    work.Invoke(t, u);
                    Thread.Sleep(timespan);
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
                return true;
            }
            else
                return false;
        }

        public static bool IsNullEmptyEmptySpace(this string str)
        {
            // Same result as string.IsNullOrWhiteSpace(str).
            return string.IsNullOrEmpty(str) || String.IsNullOrWhiteSpace(str);
        }

        public static bool IsNOTNullOrEmptyOrEmptySpace(this string str)
        {
            return !string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str.Trim());
        }

        public static bool IsUserControlTrulyVisible(FrameworkElement element, FrameworkElement container)
        {
            // element must be in container's visual subtree, or TransformToAncestor throws
            // InvalidOperationException.
            if (!element.IsVisible)
                return false;

            Rect bounds = element.TransformToAncestor(container).TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            Rect rect = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);
            // The element's bounds, mapped into container coordinates, must lie wholly inside the
            // container's own rectangle. For example, in a 100 by 100 container, bounds
            // (10,10,50,50) give true, while (80,10,50,50) reach x = 130 and give false.
            return !rect.Equals(ZEROs) && !bounds.Equals(ZEROs) && rect.Contains(bounds);
        }

        public static bool IsUserControlPartiallyVisible(FrameworkElement element, FrameworkElement container)
        {
            // Unlike IsUserControlTrulyVisible, IsVisible is not checked here.
            Rect bounds = element.TransformToAncestor(container).TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            Rect rect = System.Windows.Rect.Intersect(new Rect(new Point(0.0, 0.0), container.RenderSize), bounds);
            // Rect.Intersect returns Rect.Empty only when there is no overlap at all. Rectangles
            // that merely touch at an edge give a zero-width rectangle and count as partially
            // visible.
            return !bounds.Equals(ZEROs) && rect != System.Windows.Rect.Empty;
        }

        /// <summary>
        /// Compared by value with Rect.Equals, so only an exact (0,0,0,0) rectangle matches.
        /// </summary>
        private static Rect ZEROs = new Rect(0.0, 0.0, 0.0, 0.0);

        public static Point GetPosition(this Visual This, Visual element)
        {
            // Maps element's top-left corner into This's coordinates; This must be a visual
            // ancestor of element, or TransformToAncestor throws.
            GeneralTransform generalTransform = element.TransformToAncestor(This);
            return generalTransform.Transform(new Point(0.0, 0.0));
        }

        /// <summary>
        /// if none of the items of the preferred order list exists in the original list simply returns the original list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="originalList"></param>
        /// <param name="preferredOrder"></param>
        /// <returns></returns>
        public static List<T> OrderByUsingIndexOf<T>(this List<T> originalList, List<T> preferredOrder)
        {
            // When no preferred item is in the list, the same list instance is returned, not a
            // copy.
            if (false == preferredOrder.Any(p => originalList.Contains(p)))
                return originalList;
            // Items in preferredOrder are sorted by their index there, and all others go last.
            // OrderBy is stable, so the others keep their relative order: [c, a, x, b] with
            // preference [a, b, c] gives [a, b, c, x].
            return originalList.OrderBy(t => preferredOrder.IndexOf(t) == -1 ? int.MaxValue : preferredOrder.IndexOf(t)).ToList();
        }

        public static bool IsCurrentMouseCoordinateWithinControlRelative2Window(this FrameworkElement element)
        {
            // element must be a visual descendant of the application's main window, or
            // TransformToAncestor throws.
            Window win = Application.Current.MainWindow; //assumes your mouse is always withing the frame of the source window
            var P2W = Mouse.GetPosition(win);
            var T2A = element.TransformToAncestor(win);
            var topleft = T2A.Transform(new Point(0, 0));
            var bottomright = T2A.Transform(new Point(element.ActualWidth, element.ActualHeight));
            // Rect built from two corner points normalizes itself, so the rectangle stays valid
            // even under a flipping transform.
            Rect r = new Rect(topleft, bottomright);  //for any UIelement, the X,Y,W,H properties give me the coordinates
            return isPointinRectangle(P2W, r);
        }

        /// <summary>
        /// the Cntrl param specifies the ancestor that contains the element in question
        /// Example on the screen:  
        ///							Checker1.CustomMessageText  the element
        ///							Checker1 the ancestor
        /// </summary>
        /// <param name="element"></param>
        /// <param name="Cntrl"></param>
        /// <returns></returns>
        public static bool IsCurrentMouseCoordinateWithinControlRelative2ContainingCntrl(this FrameworkElement element, FrameworkElement Cntrl)
        {
            bool bret = false;
            try
            {
                // Same test as the window version, but relative to Cntrl. The caught
                // InvalidOperationException turns a failed transform into false.
                var P2W = Mouse.GetPosition(Cntrl);
                var T2A = element.TransformToAncestor(Cntrl);
                var topleft = T2A.Transform(new Point(0, 0));
                var bottomright = T2A.Transform(new Point(element.ActualWidth, element.ActualHeight));
                Rect r = new Rect(topleft, bottomright);  //for any UIelement, the X,Y,W,H properties give me the coordinates
                bret = isPointinRectangle(P2W, r);
            }
            catch (System.InvalidOperationException)
            {
                //this happens when element to be transformed is null, must have been exited the screen
                //typically happens in search grid
            }
            return bret;
        }

        private static bool isPointinRectangle(Point p, Rect r)
        {
            bool bret = false;
            // Strict inequalities, so a point on the border is outside: (0,0) is not inside
            // (0,0,10,10).
            if ((p.X > r.X) &&
                (p.X < (r.X + r.Width)) &&
                (p.Y > r.Y) &&
                (p.Y < (r.Y + r.Height)))
            {
                bret = true;
            }
            return bret;
        }


        public static bool? IsTaskReady(Func<bool> func, TimeSpan ts)
        {
            Task<bool> currentTask;
            // Runs func on the thread pool. It returns func's result when func finishes within ts,
            // or null on timeout, and the task keeps running in the background after a timeout. An
            // exception thrown by func reaches the caller as an AggregateException from Wait.
            currentTask = new Task<bool>(func);
            currentTask.Start();

            if (currentTask.Wait(ts))
            {
                return currentTask.Result;
            }
            else
            {
                return (null);
            }
        }

        public static bool IsMappedPathReady(string path, TimeSpan ts)
        {
            // Directory.Exists is run on the thread pool so a slow mapped drive cannot block past
            // ts. A timeout or a missing directory both give false.
            Task<bool> currentTask = new Task<bool>(() => Directory.Exists(path));
            currentTask.Start();
            return currentTask.Wait(ts) && currentTask.Result;
        }
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                // Opening with FileShare.None succeeds only when no other handle is open.
                // FileNotFoundException derives from IOException and also gives true.
                // UnauthorizedAccessException is not caught and reaches the caller.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream is not null)
                    stream.Close();
            }
            //file is not locked
            return false;
        }

        public static bool IsFileLocked(string filePath, TimeSpan ts, int InternvalsToWaitAndRetry, FileAccess fileAccess = FileAccess.Read)
        {
            // A file that does not exist is reported as not locked.
            if (!File.Exists(filePath))
            {
                return false;
            }

            bool isLocked = true;
            int counter = 0;

            // A retry count of 0 means retry with no limit and no pause while the file stays
            // locked. Otherwise there are at most that many attempts, each failure followed by a
            // wait of ts, so 3 retries can block for about 3 × ts.
            while (isLocked && (counter < InternvalsToWaitAndRetry || InternvalsToWaitAndRetry == 0))
            {
                try
                {
                    // The file is locked when it cannot be opened exclusively with the requested
                    // access; a successful open is closed at once and reports unlocked.
                    using (new FileInfo(filePath).Open(FileMode.Open, fileAccess, FileShare.None)) { }
                    return false;
                }
                catch (IOException e)
                {
                    // Keeps the low 16 bits of the HRESULT, which hold the underlying Windows
                    // error code. Only the two codes below count as a lock and keep the loop
                    // going; any other IO error ends it and returns false.
                    var errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);
                    isLocked = (errorCode == 32 || errorCode == 33);
                    counter++;
                    if (InternvalsToWaitAndRetry != 0)
                    {
                        // The event is never signaled, so WaitOne just blocks the thread for ts.
                        var pause = new ManualResetEvent(false).WaitOne(ts);
                    }
                }
            }
            return isLocked;
        }

        public static void WriteToFile(Object locker, String Filepath, String text)
        {
            // Callers that pass the same locker are serialized, so their writes do not interleave.
            lock (locker)
            {
                // FileMode.Create replaces any existing content, and FileShare.Read lets readers
                // open the file while it is written.
                using (var fil = new FileStream(Filepath, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    // Encoding.Unicode is UTF-16 little-endian, and the writer puts its byte-order
                    // mark at the start of the file.
                    using (var wri = new StreamWriter(fil, System.Text.Encoding.Unicode))
                    {
                        wri.Write(text);
                    }
                }
            }
        }

        public static T Remove<T>(this Stack<T> stack, T element)
        {
            // Pops items down to the first one equal to element, drops it, then pushes the others
            // back as the recursion unwinds, so their order is kept. An element that is not found
            // leaves the stack as it was and returns default. The recursion is as deep as the
            // element's position.
            if (stack.Count == 0)
                return default(T);
            var temp = stack.Pop();
            if (temp is null || temp.Equals(element))
            {
                return temp;
            }

            var ret = Remove(stack, element);
            stack.Push(temp);
            return ret;
        }


        public static string UppercaseFirstChar(this string s)
        {
            // Null and empty input both return an empty string. The first character is uppercased
            // with the current culture.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            char firstChar = char.ToUpper(s[0]);
            return firstChar + s.Substring(1);
        }

        /// <summary>
        /// returns a string that will be truncated within the byte length 
        /// specified
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLenth"></param>
        /// <returns></returns>

        public static string TruncateByteLength(string input, int maxLenth)
        {
            string truncatedString = input;
            // Only strings longer than maxLenth UTF-8 bytes are cut.
            if (Encoding.UTF8.GetByteCount(input) > maxLenth)
            {
                byte[] byteArray = Encoding.UTF8.GetBytes(input);
                int len = maxLenth;
                // byteArray[len] is the first byte to be dropped. A continuation byte (10xxxxxx)
                // there means a character is being split, so the cut moves back to that
                // character's start. For example, "aé" is 61 C3 A9, and with a limit of 2 the cut
                // backs off from A9 to 1 and returns "a".
                while (len > 0 && (byteArray[len] & 0xC0) == 0x80)
                    len--;
                truncatedString = Encoding.UTF8.GetString(byteArray, 0, len);
            }
            return truncatedString;
        }

        public static string FixedLengthWithPadding(this string value, int totalWidth, char paddingChar)
        {
            // Length is measured in UTF-16 characters, not bytes. A null value becomes all
            // padding, a longer value is cut, and a shorter one is padded on the right: "abc", 5,
            // '*' gives "abc**".
            if (value == null)
                return new string(paddingChar, totalWidth);
            if (value.Length > totalWidth)
                return value.Substring(0, totalWidth);
            return value.PadRight(totalWidth, paddingChar);
        }

        /// <summary>
        /// returns a string that will be truncated within the byte length
        /// specified. This Method assures that the string is padded with spaces
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLenth"></param>
        /// <returns></returns>
        public static string TruncateAndPadRightByteLength(string input, int maxLenth)
        {

            string retString = input; //initial input
            int byteCount = -1;
            // A maxLenth of 0 skips the loop and returns the input unchanged.
            int initialCount = maxLenth;

            //loop until we run out of spaces or we get a match with our  maxLenth
            while ((byteCount = Encoding.UTF8.GetByteCount(retString)) != maxLenth
                   && initialCount != 0)
            {
                // Shorter input is padded with spaces and then cut to exactly maxLenth bytes. For
                // example, "é" (2 bytes) with a limit of 4 pads to "é   " (5 bytes) and keeps the
                // first 4 bytes, giving "é  ".
                if (byteCount < maxLenth)
                {//the string count is less than the maxlength requirement
                    //let's pad the end of the string
                    byte[] byteArray = Encoding.UTF8.GetBytes(retString.PadRight(maxLenth));
                    retString = Encoding.UTF8.GetString(byteArray, 0, maxLenth);
                    break;
                }
                else if (byteCount > initialCount)
                {//we need to truncate the string until we get a match
                    byte[] byteArray = Encoding.UTF8.GetBytes(retString);
                    // Cutting in the middle of a multi-byte character makes the decoder insert a
                    // replacement character, so the byte count is measured again on the next pass
                    // and the cut shrinks by one byte each time.
                    retString = Encoding.UTF8.GetString(byteArray, 0, initialCount);
                    initialCount--;
                }
            }
            return retString;
        }

        public static void TruncateAndPadRightByteLength(this StringBuilder input, int maxLenth)
        {
            // A single pass that edits the builder in place. Shorter content is padded with spaces
            // to maxLenth bytes, longer content is cut at maxLenth bytes, and equal content is
            // left alone.
            string retString = input.ToString();
            var byteCount = Encoding.UTF8.GetByteCount(retString);
            if (byteCount < maxLenth)
            {
                byte[] byteArray = Encoding.UTF8.GetBytes(retString.PadRight(maxLenth));
                retString = Encoding.UTF8.GetString(byteArray, 0, maxLenth);
                input.Length = 0;
                input.Append(retString);
            }
            else if (byteCount > maxLenth)
            {
                byte[] byteArray = Encoding.UTF8.GetBytes(retString);
                retString = Encoding.UTF8.GetString(byteArray, 0, maxLenth);
                input.Length = 0;
                input.Append(retString);
            }

        }

        public static string TrimEnd(this string source, string value)
        {
            // Removes at most one trailing occurrence. "a,b,," with "," gives "a,b,". The EndsWith
            // test uses the current culture, while the removal point is found by ordinal search.
            if (!source.EndsWith(value))
                return source;
            return source.Remove(source.LastIndexOf(value, StringComparison.Ordinal));
        }

        public static string RepeatStringWithStrAppended(this string RepeatedString, int Count, string AppendString, bool TrimAppendedStringAtEnd = true)
        {
            StringBuilder sb = new StringBuilder(355);
            // Each copy is followed by AppendString, and the last separator is trimmed by default:
            // "?", 3, "," gives "?,?,?". A count of 0 gives an empty string.
            foreach (var i in Enumerable.Range(0, Count))
            {
                sb.Append(RepeatedString).Append(AppendString);
            }

            if (!TrimAppendedStringAtEnd)
                return sb.ToString();

            return sb.ToString().TrimEnd(AppendString);
        }

        public static List<string> RepeatStringWithIndexAppended(this string RepeatedString, int Count, int StartCountAt = 0)
        {
            // Indexes run from StartCountAt for Count values: "Col", 3, 1 gives Col1, Col2, Col3.
            // A negative Count makes Enumerable.Range throw.
            return Enumerable.Range(StartCountAt, Count).Select(i =>
RepeatedString + i.ToString()
).ToList();
        }

        public static List<string> RepeatStringWithListOfIndexesAppended(this string RepeatedString, List<int> ListOfIndexes)
        {
            // One entry per given index, in list order and with duplicates kept.
            return ListOfIndexes.Select(i =>
RepeatedString + i.ToString()).ToList();
        }

        public static List<int> GetListOfIndexesForBitsSetTrue(this BitArray theBitArray, bool ZeroBased = true)
        {

            List<int> ListOfIndexes = new List<int>();
            for (int i = 0; i < theBitArray.Length; i++)
            {
                // Bits 1,0,1 give [0, 2], or [1, 3] when ZeroBased is false.
                if (theBitArray[i])
                    ListOfIndexes.Add(i + (ZeroBased ? 0 : 1));
            }
            return ListOfIndexes;
        }
        /// <summary>
        /// these 2 extension methods take longer O(n)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string RemoveWhitespace(this string input)
        {
            // Drops every char.IsWhiteSpace character, including tabs and line breaks.
            return new string(input.ToCharArray()
                .Where(c => !char.IsWhiteSpace(c))
                .ToArray());
        }

        public static string RemoveWhitespaceFast(this string str)
        {
            // A null separator array splits on whitespace, and dropping empty entries then joining
            // with nothing gives the same result as RemoveWhitespace.
            return String.Join("", str.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        public static string RemoveDuplicateChar(this string input, char singlechar)
        {
            var sb = new StringBuilder();
            bool alreadyAppended = false;
            // Keeps only the first occurrence of singlechar anywhere in the string, not just
            // within runs: "a--b-c" with '-' gives "a-bc".
            foreach (char c in input)
            {
                if (c == singlechar && alreadyAppended)
                {
                    continue;
                }
                else
                {
                    sb.Append(c);
                    if (c == singlechar && alreadyAppended is false)
                    {
                        alreadyAppended = true;
                    }
                }
            }
            return sb.ToString();
        }

        public static string RemoveInvalidHostnameCharacters(this string StringToManipulate)
        {
            if (string.IsNullOrEmpty(StringToManipulate))
                return StringToManipulate;

            // After the file-name cleanup, control characters below space and both parentheses are
            // also dropped.
            return new String(StringToManipulate.RemoveInvalidFilenameCharacters().ToArray().Where(ch => ch >= 0x20
                                                           && ch != '('
                                                           && ch != ')').ToArray());
        }

        public static string RemoveInvalidFilenameCharacters(this string StringToManipulate)
        {
            if (string.IsNullOrEmpty(StringToManipulate))
                return StringToManipulate;

            // Builds one character class from the invalid file-name and path characters, escaped
            // for the regex, and deletes every match. A new Regex is built on each call.
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            return r.Replace(StringToManipulate, "");
        }

        ////it will sort the list then iterate again
        public static bool IsConsecutive(this IEnumerable<int> myList, bool StartAtZERO = true)
        {
            if (myList is null || myList.Count() == 0)
            {
                return false;
            }
            // With StartAtZERO the first element in the given order must be 0, not just the
            // smallest: [2, 0, 1] fails, but passes when StartAtZERO is false.
            if (StartAtZERO && myList.First() != 0)
            {
                return false;
            }
            // Sorted values must equal the range from the minimum for Count items, so duplicates
            // fail: [1, 1, 2] sorts to [1, 1, 2], against the range [1, 2, 3].
            return myList.OrderBy(num => num).SequenceEqual(
                Enumerable.Range(myList.Min(), myList.Count()));
        }

        public static string FlattenException(this Exception exception)
        {
            StringBuilder stringBuilder = new StringBuilder();
            var stackTrace = new StackTrace(exception, true);
            // The line number comes from the outermost exception's top frame and is 0 when no
            // debug symbols are available.
            stringBuilder
                .AppendLine("Line#:" + stackTrace.GetFrame(0).GetFileLineNumber().ToString());
            // Follows only the InnerException chain, outermost first; of an AggregateException's
            // several inner exceptions only the first is included.
            while (exception != null)
            {
                stringBuilder.AppendLine(exception.Message);
                stringBuilder.AppendLine(exception.StackTrace);

                exception = exception.InnerException;
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// this method trims not only the length of string but if the string ends with the 
        /// suffix string specified 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        public static string TrimIfEndsWith(this string value, string suffix)
        {
            // Removes the suffix once; "file.txt.txt" with ".txt" gives "file.txt". The EndsWith
            // test uses the current culture.
            if (!value.EndsWith(suffix))
            {
                return value;
            }

            return value.Substring(
              0,
              value.Length - suffix.Length);
        }

        public static bool HandleEnumerateFilesDirectoriesTryCatch(Action action)
        {
            bool bRet = true;
            try
            {
                // Only the four exception types below are logged to Trace and turned into false.
                // DirectoryNotFoundException and PathTooLongException derive from IOException and
                // are caught too; any other exception type reaches the caller.
                action.Invoke();
            }
            //if the user doesn't have the permissions to access the directory
            catch (ArgumentException e)
            {
                bRet = false;
                Trace.WriteLine(e.Message);
                //If you want to abort the operation,
                //along with all others operating on different directories
                //then put a continue here
            }
            catch (IOException e)
            {
                bRet = false;
                Trace.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                bRet = false;
                Trace.WriteLine(e.Message);
            }
            catch (System.Security.SecurityException e)
            {
                bRet = false;
                Trace.WriteLine(e.Message);
            }
            return bRet;
        }

        public static IEnumerable<string> EnumerateFiles(string root, out bool Success, string searchPattern = "*", SearchOption SO = SearchOption.AllDirectories)
        {
            Success = true;
            try
            {
                // The returned sequence is lazy. The try covers only this call, which checks the
                // root path; errors raised later while the caller iterates, such as an unreadable
                // subdirectory, reach the caller.
                return Directory.EnumerateFiles(root, searchPattern, SO);
            }
            //if the user doesn't have the permissions to access the directory
            catch (ArgumentException e)
            {
                Trace.WriteLine(e.Message);
                //If you want to abort the operation,
                //along with all others operating on different directories
                //then put a continue here
            }
            catch (IOException e)
            {
                Trace.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.Message);
            }
            catch (System.Security.SecurityException e)
            {
                Trace.WriteLine(e.Message);
            }
            Success = false;
            return Enumerable.Empty<string>();
        }

        public static IEnumerable<string> EnumeratePaths(string root, out bool Success, string searchPattern = "*", SearchOption SO = SearchOption.AllDirectories)
        {
            Success = true;
            try
            {
                // Same lazy behavior as EnumerateFiles, listing directories instead of files.
                return Directory.EnumerateDirectories(root, searchPattern, SO);
            }
            //if the user doesn't have the permissions to access the directory
            catch (ArgumentException e)
            {
                Trace.WriteLine(e.Message);
                //If you want to abort the operation,
                //along with all others operating on different directories
                //then put a continue here
            }
            catch (IOException e)
            {
                Trace.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.Message);
            }
            catch (System.Security.SecurityException e)
            {
                Trace.WriteLine(e.Message);
            }
            Success = false;
            return Enumerable.Empty<string>();
        }

        public static bool IsNull<T, TU>(this KeyValuePair<T, TU> pair)
        {
            // Same test as IsKeyValuePairDefault.
            return pair.Equals(default(KeyValuePair<T, TU>));
        }

        public static Dictionary<HashSet<T>, U> CreateHashSetAsKeyDictionary<T, U>()
        {
            // HashSet's set comparer hashes and compares by content, so {1, 2} and {2, 1} are the
            // same key. A key set must not change after it is inserted, or its hash no longer
            // matches where it was stored.
            return new Dictionary<HashSet<T>, U>(HashSet<T>.CreateSetComparer());
        }

        public static System.Windows.Forms.Screen GetWindowScreen(IntPtr hwnd)
        {
            return System.Windows.Forms.Screen.PrimaryScreen;
        }
        public static void SetWindowScreen(Window MainWindow, Window MyWindow, System.Windows.Forms.Screen TheScreen)
        {
            if (null != TheScreen)
            {
                // An unloaded main window is switched to manual startup placement so explicit Left
                // and Top values are applied instead of being overridden.
                if(!MainWindow.IsLoaded)
                    MainWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                double dscale = Framework.UI.Graphics.Display.PrimaryDpi / 100.0f;
                var screenHeight = System.Windows.SystemParameters.PrimaryScreenHeight * dscale;
                var screenWidth = System.Windows.SystemParameters.PrimaryScreenWidth * dscale;
                double MyWindowWidth = MyWindow.Width * dscale;
                double MyWindowHeight = MyWindow.Height * dscale;
                // Centers by halving the scaled screen and window sizes. For example, with a scale
                // of 1, a 1920-wide screen and an 800-wide window give left = 960 − 400 = 560.
                var left = screenWidth / 2 - MyWindowWidth / 2;
                var top = screenHeight / 2 - MyWindowHeight / 2;

                MyWindow.Left = left;
                MyWindow.Top = top;
            }
        }
        /// <summary>
        /// this method returns the actual device units parameters to use when you converted your screen percentages.
        /// ConvertToWpfDevice of % points will return the % of device units
        /// What will get you the actual screens' device units as center is if you want to position an object
        /// at the center.
        /// </summary>
        /// <param name="scr"></param>
        /// <param name="currentSizeDeviceUnits"></param>
        /// <param name="leftDeviceUnits"></param>
        /// <param name="topDeviceUnits"></param>
        public static void CalculateCenterScreenPosition(System.Windows.Forms.Screen scr, System.Windows.Size currentSizeDeviceUnits, ref double leftDeviceUnits, ref double topDeviceUnits)
        {
            System.Drawing.Rectangle WorkingSpace = scr.WorkingArea;
            var workingHeight = WorkingSpace.Bottom - WorkingSpace.Top;
            var workingWidth = WorkingSpace.Right - WorkingSpace.Left;
            // Centers within the screen's working area, which leaves out areas such as the
            // taskbar, and adds the area's origin so secondary screens at other offsets work. For
            // example, an area starting at x = 1920 and 1920 wide, with a width of 800, gives left
            // = 1920 + 560 = 2480.
            leftDeviceUnits = WorkingSpace.Left + (workingWidth - currentSizeDeviceUnits.Width) / 2;
            topDeviceUnits = WorkingSpace.Top + (workingHeight - currentSizeDeviceUnits.Height) / 2;
        }

        public static Rect GetWindowCenterScreen(Rect MyWindow, System.Windows.Forms.Screen TheScreen)
        {
            if (null != TheScreen)
            {
                System.Drawing.Rectangle WorkingSpace = TheScreen.WorkingArea;
                double dscale = Framework.UI.Graphics.Display.PrimaryDpi / 100.0d;
                var screenHeight = WorkingSpace.Height * dscale;
                var screenWidth = WorkingSpace.Width * dscale;

                double MyWindowWidth = MyWindow.Width * dscale;
                double MyWindowHeight = MyWindow.Height * dscale;
                // X and Y are computed from the working area's size only. The returned width and
                // height are the window's unscaled size.
                var left = screenWidth / 2 - MyWindowWidth / 2;
                var top = screenHeight / 2 - MyWindowHeight / 2;

                return new Rect() { X = left, Y = top, Width = MyWindow.Width, Height = MyWindow.Height };
            }
            else
                return Rect.Empty;
        }

        public static T GetDescendantByType<T>(this Visual element) where T : class
        {
            if (element == null)
                {return null;}

            // Needs an exact type match; a subclass of T is not returned.
            if (element.GetType() == typeof(T))
                return element as T;

            T foundElement = null;
            // ApplyTemplate builds template parts that may not exist yet, such as a ScrollViewer
            // inside a ListBox that has not rendered, so their children can be counted.
            if (element is FrameworkElement)
                (element as FrameworkElement).ApplyTemplate();

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType<T>(visual);
                if (foundElement != null)
                    break;
            }
            return foundElement;
        }

        public static IEnumerable<int> DigitsLowToHigh(this int number)
        {
            // Yields digits least significant first: 1204 gives 4, 0, 2, 1. The do-while makes 0
            // yield a single 0.
            do
            {
                yield return number % 10;
                number /= 10;
            } while (number > 0);
        }

        public static IEnumerable<int> Digits(this int value)
        {
            Stack<int> stack = new Stack<int>();

            // The stack makes enumeration most significant first: 1204 gives 1, 2, 0, 4. Zero and
            // negative values give an empty sequence, and the work is done before returning.
            while (value > 0)
            {
                stack.Push(value % 10);

                value /= 10;
            }
            return stack;
        }

        /// <summary>
        /// returns true if all the items of the sequence are equal
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        public static bool AreAllSame<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");

            using (var enumerator = enumerable.GetEnumerator())
            {
                T prev = default(T);
                // Every later item is compared with the first. An empty sequence or a single item
                // gives true.
                if (enumerator.MoveNext())
                {
                    prev = enumerator.Current;
                }
                while (enumerator.MoveNext())
                {
                    if (prev != null && !prev.Equals(enumerator.Current))
                        return false;
                }
            }
            return true;
        }

        //used for concatenation purposes
        public static string AddDoubleQuotes(this string value)
        {
            // Inner quotes are not escaped, and a null value gives a pair of quotes with nothing
            // between them.
            return "\"" + value + "\"";
        }

        public static int MaxIndex<T>(this IEnumerable<T> sequence) where T : IComparable<T>
        {
            int maxIndex = -1;
            T maxValue = default(T); // Immediately overwritten anyway

            int index = 0;
            foreach (T value in sequence)
            {
                // The maxIndex == -1 test accepts the first item whatever default(T) is, so
                // all-negative sequences work. The strict > keeps the earliest index on ties, and
                // an empty sequence gives -1.
                if (value.CompareTo(maxValue) > 0 || maxIndex == -1)
                {
                    maxIndex = index;
                    maxValue = value;
                }
                index++;
            }
            return maxIndex;
        }

        /// <summary>
        /// LINQ is lazy hence this returns an IENUMERABLE
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static IEnumerable<TEnum> GetIndividualFlags<TEnum>(this TEnum input) where TEnum : Enum
        {
            foreach (TEnum value in Enum.GetValues(input.GetType()))
            {
                // HasFlag is true for a zero-valued member, so a None member is always yielded,
                // and composite members appear when all their bits are set. With Read=1, Write=2,
                // ReadWrite=3, None=0, the input 3 yields None, Read, Write and ReadWrite.
                if (input.HasFlag(value))
                {
                    yield return value;
                }
            }
        }

        public static bool AreFlagsValid<T>(this long value)
        {
            Type type = typeof(T);

            // Enums without the Flags attribute, and non-enum types, give false.
            if (type.IsEnum && type.IsDefined(typeof(FlagsAttribute), false))
            {
                long mask = 0;

                foreach (object obj in Enum.GetValues(type))
                {
                    // The mask is the OR of all declared values. For example, a mask of 0b0111
                    // rejects a value of 8, because bit 3 is outside it.
                    mask |= Convert.ToInt64(obj);
                }

                return (~mask & value) == 0;
            }

            return false;
        }


        /// <summary>
        /// </summary>
        /// <param name="sText"></param>
        /// <param name="skipQuotes"></param>
        /// <param name="cSeparator"></param>
        /// <param name="cQuotes"></param>
        /// <returns></returns>
        public static unsafe string[] FastSplit(this string sText, bool skipQuotes = false, char? cSeparator = null, char? cQuotes = null)
        {
            if (!cSeparator.HasValue) cSeparator = ' ';
            if (!cQuotes.HasValue) cQuotes = '"';

            string[] oRet;
            // Pinning a string gives a pointer to its characters followed by a '\0' terminator,
            // which is what ends both scans. A '\0' character inside the text also ends them
            // early.
            fixed (char* objText = sText)
            {


                char* pos = objText;
                int iCommas = 0;

                // The first pass counts separators, including any inside quotes, to size the
                // result array; the real token count can be smaller.
                while (*pos != '\0')
                {
                    if (cSeparator == *pos) iCommas++;
                    pos++;
                }
                iCommas++;

                string[] asRes = new string[iCommas];
                char[] chars = new char[sText.Length];
                int charsCount = 0;
                int commaCount = 0;

                pos = objText;
                while (*pos != '\0')
                {
                    // A quote starts a quoted part whose characters, separators included, are
                    // copied as they are. Characters gathered before the quote in the same token
                    // are discarded by resetting charsCount.
                    if (cQuotes == *pos)
                    {
                        // skipping quote
                        pos++;
                        charsCount = 0;
                        while (*pos != '\0' && cQuotes != *pos)
                        {
                            // read quote
                            chars[charsCount] = *pos;
                            pos++;
                            charsCount++;
                        }
                        // An unclosed quote ends the scan; the text after it is still stored as
                        // the last token below.
                        if (*pos == '\0')
                            break;
                    }
                    else if (cSeparator == *pos)
                    {
                        // Consecutive separators produce empty tokens. A trailing empty token is
                        // not kept, because of the charsCount test below.
                        asRes[commaCount++] = new string(chars, 0, charsCount);
                        charsCount = 0;
                    }
                    else
                    {
                        chars[charsCount] = *pos;
                        charsCount++;
                    }

                    pos++;
                }

                if (charsCount > 0)
                    asRes[commaCount++] = new string(chars, 0, charsCount);

                // When quoted separators or a trailing separator left unused slots, the array is
                // trimmed by copying. For example, a,"b,c",d split on ',' counts 3 separators and
                // 4 slots, produces 3 tokens, and returns a 3-element array.
                if (commaCount == iCommas)
                    oRet = asRes;
                else
                {
                    oRet = new string[commaCount];
                    Array.Copy(asRes, 0, oRet, 0, commaCount);
                }
            }
            return oRet;
        }


        public static IEnumerable<string> SplitIntoChunks(this string str, int chunkSize, bool PadToChunkSize = false)
        {
            if(PadToChunkSize)
            {
                str = str.PadRight(chunkSize);
            }
            // Groups characters by index divided by chunkSize, so only the last chunk can be
            // short: "abcdefg" in chunks of 3 gives "abc", "def", "g". Padding only reaches one
            // chunk's length, so it only changes strings shorter than chunkSize. The list is built
            // eagerly.
            return str.Select((c, i) => new { Char = c, Index = i })
                        .GroupBy(o => o.Index / chunkSize)
                        .Select(g => new string(g.Select(o => o.Char).ToArray()))
                        .ToList();
        }

        /// <summary>
        /// faster replacement than string.Replace supporting a string comparison type
        /// </summary>
        /// <param name="original"></param>
        /// <param name="pattern"></param>
        /// <param name="replacement"></param>
        /// <param name="comparisonType"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string ReplaceEx(this StringBuilder original, string pattern, string replacement, StringComparison comparisonType, StringBuilder result = null)
        {
            // Works on a string copy; the original builder is not changed.
            return ReplaceEx(original.ToString(), pattern, replacement, comparisonType, result);
        }
        public static string ReplaceEx(this string original, string pattern, string replacement, StringComparison comparisonType, StringBuilder result = null)
        {
            if (original == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(pattern))
            {
                return original;
            }

            int lenPattern = pattern.Length;
            int idxPattern = -1;
            int idxLast = 0;

            // A builder passed in is cleared and reused, so repeated calls need not allocate. It
            // holds the result text afterwards.
            if (result == null)
            {
                result = new StringBuilder();
            }
            else
            {
                result.Length = 0;
            }

            while (true)
            {
                // Matches do not overlap and the search resumes after each replaced match: "aAa"
                // with "a" → "b" under OrdinalIgnoreCase gives "bbb". A null replacement appends
                // nothing, so matches are deleted.
                idxPattern = original.IndexOf(pattern, idxLast, comparisonType);
                if (idxPattern < 0)
                {
                    result.Append(original, idxLast, original.Length - idxLast);
                    break;
                }

                result.Append(original, idxLast, idxPattern - idxLast);
                result.Append(replacement);
                idxLast = idxPattern + lenPattern;
            }

            return result.ToString();
        }

        /// <summary>
        /// <seealso cref="https://devblogs.microsoft.com/pfxteam/implementing-a-simple-foreachasync-part-2/"/>
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="maxParallel"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static Task ForEachAsync<TSource>(this IEnumerable<TSource> source, int maxParallel, Func<TSource, Task> body, CancellationToken ct = default)
        {
            // Partitioner splits source into maxParallel partitions, each drained in turn by its
            // own Task.Run, so at most maxParallel bodies run at once. The token only stops
            // partitions that have not started and is not passed to body. WhenAll faults if any
            // body throws, while the other partitions run to completion.
            return Task.WhenAll(from partition in System.Collections.Concurrent.Partitioner.Create(source).GetPartitions(maxParallel)
                                select Task.Run(async () =>
                                {
                                    using (partition)
                                        while (partition.MoveNext())
                                            await body(partition.Current);
                                }, ct)); 
                                
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="operation"></param>
        /// <param name="maxParallel"> Int32.Maxvalue is the default</param>
        /// <returns>the task list from the parameter body</returns>
        public static async Task<IEnumerable<Task<TResult>>> ForEachAsync<TSource,TResult>(this IEnumerable<TSource> source, Func<TSource, Task<TResult>> operation,int maxParallel = Int32.MaxValue)
        {
            var result = new List<Task<TResult>>();
            var active = new HashSet<Task<TResult>>();
            using (var enumerator = source.GetEnumerator())
            {
                // Starts up to maxParallel operations at once; these first calls run synchronously
                // on the caller's context. A maxParallel of 0 or less starts none and returns an
                // empty list.
                while (active.Count < maxParallel && enumerator.MoveNext())
                {
                    var task = operation(enumerator.Current);
                    result.Add(task);
                    active.Add(task);
                }

                while (active.Count > 0)
                {
                    // WhenAny returns the finished task without throwing, even when it faulted.
                    // Errors therefore surface only when the caller awaits the returned tasks.
                    var t = await Task.WhenAny(active).ConfigureAwait(false);
                    active.Remove(t as Task<TResult>);
                    // Each completion starts the next item, keeping a sliding window of at most
                    // maxParallel running operations. The returned list holds every task in start
                    // order.
                    if (enumerator.MoveNext())
                    {
                        var task = operation(enumerator.Current);
                        result.Add(task);
                        active.Add(task);
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="TSource1">item1 in the tuple for the <paramref name="source1"/> parameter</typeparam>
        /// <typeparam name="TSource2">item2 in the tuple for the <paramref name="source2"/> parameter</typeparam>
        /// <typeparam name="TSource3">item3 in the tuple for the <paramref name="source3"/> parameter</typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source1">first param inside the <paramref name="operation"/> title</param>
        /// <param name="source2">second param inside the <paramref name="operation"/> title</param>
        /// <param name="source3">third param inside the <paramref name="operation"/> title</param>
        /// <param name="operation"></param>
        /// <param name="maxParallel">2147483647</param>
        /// <returns></returns>
        public static async Task<IEnumerable<Task<TResult>>> ForEachAsync<TSource1, TSource2, TSource3, TResult>(this IEnumerable<TSource1> source1,
                                                                                          TSource2 source2,
                                                                                          TSource3[] source3,
                                                                                          Func<TSource1, TSource2, TSource3[], Task<TResult>> operation,
                                                                                          int maxParallel = Int32.MaxValue)
        {
            var result = new List<Task<TResult>>();
            var active = new HashSet<Task<TResult>>();
            using (var enumerator = source1.GetEnumerator())
            {
                while (active.Count < maxParallel && enumerator.MoveNext())
                {
                    // Same sliding window, with source2 and source3 passed unchanged to every
                    // call.
                    var task = operation(enumerator.Current, source2, source3);
                    result.Add(task);
                    active.Add(task);
                }

                while (active.Count > 0)
                {
                    // Without ConfigureAwait(false), each continuation resumes on the captured
                    // context, such as the UI dispatcher when called from UI code.
                    var t = await Task.WhenAny(active);
                    active.Remove(t as Task<TResult>);
                    if (enumerator.MoveNext())
                    {
                        var task = operation(enumerator.Current, source2, source3);
                        result.Add(task);
                        active.Add(task);
                    }
                }
                return result;
            }
        }

        public static IEnumerable<List<T>> BuildChunks<T>(this List<T> fullList, int chunkSize)
        {
            // Each step copies the rest of the list, so the caller's list is never changed but
            // large lists are copied many times. Chunks are produced lazily, and chunkSize must be
            // positive.
            while (fullList.Any())
            {
                yield return fullList.Take(chunkSize).ToList();
                fullList = fullList.Skip(chunkSize).ToList();
            }
        }
        public static T[] DeconstructFlags<T>(this T items) where T : Enum
        {
            // No [Flags]? Throw an exception.
            if (items.GetType().GetCustomAttribute(typeof(FlagsAttribute)) == null)
                throw new ArgumentException("Enum has no [Flags] attribute.", "items");

            // Convert.ToInt32 needs enum values that fit an int; larger values throw
            // OverflowException.
            if(Convert.ToInt32(items) == 0)
            {
                return Array.Empty<T>();
            }

            var finalList = new List<T>();

            foreach (Enum val in Enum.GetValues(items.GetType()))
            {
                int iVal = Convert.ToInt32(val);
                // Only single-bit members are kept, so zero and composite members are left out.
                // Read | Write yields [Read, Write] but not ReadWrite, unlike GetIndividualFlags.
                if (iVal != 0 &&
                    (iVal & (iVal - 1)) == 0) //is power of 2
                {
                    if (items.HasFlag(val))
                    {
                        finalList.Add((T)val);
                    }

                }
            }
            return finalList.ToArray();
        }

        public static string[] DeconstructFlagsIII(this Enum items)
        {
            // No [Flags]? Throw an exception.
            if (items.GetType().GetCustomAttribute(typeof(FlagsAttribute)) == null)
                throw new ArgumentException("Enum has no [Flags] attribute.", "items");

            if (Convert.ToInt32(items) == 0)
            {
                return Array.Empty<string>();
            }

            var finalList = new List<string>();

            // Same single-bit selection as DeconstructFlags, returning member names instead of
            // values.
            foreach (Enum val in Enum.GetValues(items.GetType()))
            {
                int iVal = Convert.ToInt32(val);
                if (iVal != 0 &&
                    (iVal & (iVal - 1)) == 0) //is power of 2
                {
                    if (items.HasFlag(val))
                    {
                        finalList.Add(val.ToString());
                    }

                }
            }
            return finalList.ToArray();
        }

        public static List<T> DeconstructFlagsV<T>(this T items) where T : Enum
        {
            // No [Flags]? Throw an exception.
            if (items.GetType().GetCustomAttribute(typeof(FlagsAttribute))== null)
                throw new ArgumentException("Enum has no [Flags] attribute.", "items");

            if (Convert.ToInt32(items) == 0)
            {
                return new List<T>();
            }

            var finalList = new List<T>();

            // Same as DeconstructFlags but returns a List.
            foreach (Enum val in Enum.GetValues(items.GetType()))
            {
                int iVal = Convert.ToInt32(val);
                if (iVal != 0 &&
                    (iVal & (iVal - 1)) == 0) //is power of 2
                {
                    if (items.HasFlag(val))
                    {
                        finalList.Add((T)val);
                    }

                }
            }
            return finalList;
        }

        /// <summary>
        /// True when the two values share at least one set bit. A null flags argument converts to 0
        /// and gives false.
        /// </summary>
        public static bool HasAnyFlag(this System.Enum value, System.Enum flags) => value != null && (Convert.ToInt32(value) & Convert.ToInt32(flags)) != 0;
        
        public static string PadCenter(this string stringToCenter, int totalLength, char paddingCharacter = ' ')
        {
            // Null strings can't be centered.
            if (stringToCenter == null)
                return stringToCenter;

            // If string length is >= totalLength, it's already centered.
            if (totalLength <= stringToCenter.Length)
                return stringToCenter;

            // The left padding takes the lower half of the extra space, so an odd remainder goes
            // to the right: "ab" centered in 5 gives " ab  ".
            int padding = (stringToCenter.Length + totalLength) / 2;
            return stringToCenter.PadLeft(padding).PadRight(totalLength);
        }

        /// <summary>
        /// Determines whether the specified date and time is empty, i.e. a <see langword="default"/>-initialized object (with the <see cref="DateTime.Ticks"/> property being zero).
        /// </summary>
        /// <param name="dateTime">The date and time to test for an empty value.</param>
        /// <returns>A value indicating whether the contents were a <see langword="default"/>-initialized value.</returns>
        public static bool IsEmpty(this DateTime dateTime) => dateTime == default(DateTime);

        public static double RoundOffTo10(this double d)
        {
            // Math.Round uses banker's rounding, so 25 gives 20 and 35 gives 40. Assigning to d
            // only changes the local copy.
            return Math.Round(d /= 10) * 10;
        }

        public static double RoundOffToMod(this double d, double modulus)
        {
            // Rounds to the nearest multiple of modulus: 7.3 with 0.5 gives 14.6, rounded to 15,
            // result 7.5.
            return Math.Round(d /= modulus) * modulus;
        }

        public static TEnum ToEnum<TEnum>(this string val)
        {
            // Case-sensitive; an unknown name or a TEnum that is not an enum makes Enum.Parse
            // throw.
            return (TEnum)Enum.Parse(typeof(TEnum), val);
        }

        public static string TrimAllWhitespace(this string input, string replacement = "")
        {
            // Replaces each run of whitespace, not each character: "a  b\tc" with "_" gives
            // "a_b_c".
            return sWhitespace.Replace(input, replacement);
        }

        /// <summary>
        /// Built once and shared by every caller; a Regex instance can be used for matching from
        /// several threads at once.
        /// </summary>
        private static readonly Regex sWhitespace = new Regex(@"\s+");

        /// <summary>
        /// replaces the first occurrence of oldValue and returns its index
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public static int Replace<T>(this IList<T> source, T oldValue, T newValue)
        {
            if (source == null)
            { throw new ArgumentNullException("source"); }

            // Replaces only the first match by default equality, and returns its index or -1.
            var index = source.IndexOf(oldValue);
            if (index != -1)
            {
                source[index] = newValue;
            }

            return index;
        }

        public static void ReplaceAll<T>(this IList<T> source, T oldValue, T newValue)
        {
            if (source == null)
            { throw new ArgumentNullException("source"); }

            var index = -1;
            do
            {
                // IndexOf restarts from the beginning on every pass, so the cost grows with the
                // square of the list length.
                index = source.IndexOf(oldValue);
                if (index != -1)
                {
                    source[index] = newValue;
                }
            }
            while (index != -1);
        }

        public static IEnumerable<T> Replace<T>(this IEnumerable<T> source, T oldValue, T newValue)
        {
            if (source == null)
            { throw new ArgumentNullException("source"); }

            // Lazy projection: source is left unchanged, and equality is checked again on each
            // enumeration.
            return source.Select(x => EqualityComparer<T>.Default.Equals(x, oldValue) ? newValue : x);
        }

        /// <summary>
        /// that needs another change in the future ie to increase totalchar count to meet alignment on the right
        /// currently this works well for 2 last digits unit
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <param name="Precision"></param>
        /// <returns></returns>
        public static string ToSize(this long value, SizeUnits unit, string Precision = "0.00")
        {
            // Divides by 1024 raised to the unit's position in SizeUnits and appends the unit name
            // without a space: 1536 in KB gives "1.50KB". The number is formatted with the current
            // culture.
            return (value / (double)Math.Pow(1024, (int)unit)).ToString(Precision) + unit.ToString();
        }

        public static string ToSize(this int value, SizeUnits unit, string Precision = "0.00")
        {
            // Same calculation as the long overload.
            return (value / (double)Math.Pow(1024, (int)unit)).ToString(Precision) + unit.ToString();
        }

        /// <summary>
        /// exceptions are not handled here but
        /// left for the consumer to decide
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Nullable<T> ToNullable<T>(this string s) where T : struct
        {
            if (String.IsNullOrWhiteSpace(s)) return null;
            // Whitespace input gives null; other text goes through T's TypeDescriptor converter,
            // and conversion errors reach the caller.
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(s);
        }

        public static bool TryParseNullable<T>(this string data, out Nullable<T> output)
            where T : struct
        {
            try
            {
                // Whitespace input counts as success with a null output; any conversion exception
                // gives false and null.
                output = data.ToNullable<T>();
                return true;
            }
            catch
            {
                output = null;
                return false;
            }
        }


        /// <summary>
        /// <seealso cref="https://stackoverflow.com/questions/10840923/how-to-perform-clear-operation-on-blockingcollection-in-net-4-0/10841180#10841180"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="blockingCollection"></param>
        public static void Clear<T>(this BlockingCollection<T> blockingCollection)
        {
            if (blockingCollection == null)
                { throw new ArgumentNullException("blockingCollection"); }
            T t;
            // Drains with non-blocking TryTake until empty. Items added by other threads during
            // the drain may or may not be removed.
            while (blockingCollection.TryTake(out t)) {}
        }

        public static string NullIfEmpty(this string s)
        {
            return string.IsNullOrEmpty(s) ? null : s;
        }
        /// <summary>
        /// volatile makes each read see the latest write from any thread without a lock.
        /// </summary>
        public static volatile bool CheckForAnyErrors = false;
        /// <summary>
        /// Shared, thread-safe map from a string key to a Stopwatch.
        /// </summary>
        public static ConcurrentDictionary<string, Stopwatch> SwitcherButtonTime = new ConcurrentDictionary<string, Stopwatch>();
        /// <summary>
        /// Need the interface since we need an .dll library reference to where Switcher_Popup is defined but since SwitcherHandler
        /// is in another library which is earlier in the building process then we cant inherit /cast without a circular reference between
        /// libraries
        /// </summary>
        public interface IHasSwitcherHwnd
        {
            /// <summary>
            /// <seealso cref="SwitcherHandler.SwitcherHWND"/>
            /// </summary>
            /// <returns></returns>
            IntPtr GetSwitcherHandle();
            IntPtr GetContainerHandle();
        }

        /// <summary>
        /// Member order sets the power of 1024 used by ToSize, from Byte = 0 to YB = 8, so
        /// inserting or reordering members changes every size string.
        /// </summary>
        public enum SizeUnits
        {
            Byte, KB, MB, GB, TB, PB, EB, ZB, YB
        }
        #endregion
    }
}
