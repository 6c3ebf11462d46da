/*
 * Orders ListView rows by a configurable list of columns: Fields gives the columns in priority
 * order (item text, subitem 1, subitem 2), and Compare returns the first non-zero text comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WipeFile
{
public class ListViewComparer : IComparer
{
 public enum SortFields : int
 {
  Path = 0,
  Mask = 1, 
  Recursive = 2,
 }
    
 private SortFields [] _SortFields;
 private SortOrder _SortOrder;

 public ListViewComparer()
 {
  _SortFields = new ListViewComparer.SortFields [0];
  _SortOrder = SortOrder.None;
 }

 public ListViewComparer.SortFields [] Fields
 {
  get
  {
   return _SortFields;
  }
  set
  {
   _SortFields = value;
  }
 }

 public SortOrder Order
 {
  get
  {
   return _SortOrder;
  }
  set
  {
   _SortOrder = value;
  }
 }

 // Compare
 public int Compare(object oX, object oY)
 {
  int iResult;

  ListViewItem vX = (System.Windows.Forms.ListViewItem) oX;
  ListViewItem vY = (System.Windows.Forms.ListViewItem) oY;

  // Descending order is done by swapping the two items, which reverses every field comparison;
  // None and Ascending both sort ascending.
  if (_SortOrder == SortOrder.Descending)
  {
   ListViewItem vTemp = vX;
   vX = vY;
   vY = vTemp;
  }

  for (int iCount = 0; iCount < _SortFields.Length; iCount++)
  {
 
   if (_SortFields[iCount] == ListViewComparer.SortFields.Path)
   {
    iResult = vX.Text.CompareTo(vY.Text);
    if (iResult != 0) return iResult;
   }

   if (_SortFields[iCount] == ListViewComparer.SortFields.Mask)
   {
    // Mask and Recursive read SubItems at index 1 and 2, so each row needs at least three columns.
    iResult = vX.SubItems[1].Text.CompareTo(vY.SubItems[1].Text);
    if (iResult != 0) return iResult;
   }

   if (_SortFields[iCount] == ListViewComparer.SortFields.Recursive)
   {
    iResult = vX.SubItems[2].Text.CompareTo(vY.SubItems[2].Text);
    if (iResult != 0) return iResult;
   }
  }

  // With an empty Fields array, or when every listed field is equal, the rows count as equal.
  return 0;
 }
}
}
