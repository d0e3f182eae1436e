using System.Collections;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Common finders of the module
/// </summary>
public class ClsGlobalFind
{
    static ClsGlobalFind instance = new ClsGlobalFind();

    public static ClsGlobalFind Instance()
    {
        return instance;
    }

    /// <summary>
    /// One row an item, one column a key of the items' Hashtables
    /// </summary>
    public DataTable GetItemsInfo(List<Hashtable> items)
    {
        DataTable itemsInfo = new DataTable();
        foreach (Hashtable item in items)
        {
            foreach (DictionaryEntry entry in item)
            {
                if (!itemsInfo.Columns.Contains(entry.Key.ToString()))
                    itemsInfo.Columns.Add(entry.Key.ToString());
            }
        }
        foreach (Hashtable item in items)
        {
            DataRow dr = itemsInfo.NewRow();
            foreach (DictionaryEntry entry in item)
            {
                dr[entry.Key.ToString()] = entry.Value;
            }
            itemsInfo.Rows.Add(dr);
        }
        return itemsInfo;
    }
}
