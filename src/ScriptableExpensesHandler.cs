/*
 * Holds the chosen expenses in an asset, so that any object referencing it shares the same list.
 * Entries are looked up by ID or by position, and totals are summed per list or per month. Each
 * method that changes the list raises Updated afterward, except when AddExpense or RemoveExpense
 * return early. Read methods return -1, or -2 for a list mismatch, instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;


[CreateAssetMenu]
public class ScriptableExpensesHandler : ScriptableObject
{
  #region Public Variables
  /// <summary>
  /// AddExpense keeps IDs unique, but ModifyExpense does not check for duplicates, and direct edits
  /// to this list raise no event.
  /// </summary>
  public List<SimpleExpense> TotalExpensesList = new List<SimpleExpense>();

  public delegate void ListUpdated();
  /// <summary>
  /// Null until something subscribes, so every call is null-checked.
  /// </summary>
  public ListUpdated Updated;
  #endregion

  #region Functions
  public int TotalExpenseByMonth(int month)
  {
    int amount = 0;
    foreach(SimpleExpense item in TotalExpensesList)
    {
      // MonthsLeft of -1 marks an expense with no end. Others count while month < MonthsLeft,
      // months counted from 0, e.g. MonthsLeft 3 counts for months 0 to 2 but not month 3.
      if (item.MonthsLeft == -1 || month < item.MonthsLeft)
        amount += item.CurrentPrice;
    }
    return amount;
  }

  public int TotalExpense(int listIndex)
  {
    int amount = 0;
    foreach (SimpleExpense item in TotalExpensesList)
    {
      if (item.List == listIndex)
        amount += item.CurrentPrice;
    }
    return amount;
  }
  public void ModifyExpense(int ID,int price,int index,int months)
  {
    // Replaces the whole struct at that position, keeping its List but taking the new ID, price
    // and months; an out-of-range index throws ArgumentOutOfRangeException.
    TotalExpensesList[index] = new SimpleExpense(ID, price, TotalExpensesList[index].List, months);
    if (Updated != null)
      Updated();
  }

  public void AddExpense(int ID, int price, int listIndex, int months)
  {
    // A duplicate ID is ignored without raising Updated.
    if (Contains(ID))//if expenses is already added
      return;
    TotalExpensesList.Add(new SimpleExpense(ID, price, listIndex,months));
    if (Updated != null)
      Updated();
  }

  public void RemoveExpense(int ID)
  {
    int index = IndexOf(ID);
    // A missing ID leaves the list unchanged and raises no event.
    if (index < 0)//if id not found
      return;
    TotalExpensesList.RemoveAt(index);
    if (Updated != null)
      Updated();
  }

  public bool Contains(int ID)
  {
    foreach(SimpleExpense exp in TotalExpensesList)
    {
      if (exp.ID == ID )
        return true;
    }
    return false;
  }

  public int IndexOf(int ID)
  {
    for (int i = 0; i < TotalExpensesList.Count; i++)
    {
      // A linear scan that returns the first match.
      if (TotalExpensesList[i].ID == ID)
        return i;
    }
    return -1;
  }

  public int IDOf(int index,int list)
  {
    if (index >= TotalExpensesList.Count || index < 0)
      return -1;
    // For example, entry 0 in list 1 queried with list 0 returns -2.
    if (TotalExpensesList[index].List != list)
      return -2;
    return TotalExpensesList[index].ID;
  }

  public int PriceOf(int index)
  {
    if (index >= TotalExpensesList.Count || index < 0)
      return -1;
    return TotalExpensesList[index].CurrentPrice;
  }

  public void ClearList()
  {
    // Updated is raised even when the list was already empty.
    TotalExpensesList.Clear();
    if (Updated != null)
      Updated();

  }


  #endregion
}

[System.Serializable]
public struct SimpleExpense
{
  public int ID;
  public int CurrentPrice;
  public int List;
  public int MonthsLeft;

  public SimpleExpense(int ID,int price,int list,int months)
  {
    this.ID = ID;
    this.CurrentPrice = price;
    this.List = list;
    this.MonthsLeft = months;
  }
}
