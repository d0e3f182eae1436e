using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;

/// <summary>
/// Data access of the module: queries, stored procedures and scalars through the provider named by the connection string
/// </summary>
public class DAccess2
{
    static ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionString"];
    static DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

    public DataSet select_method_wo_parameter(string query, string type)
    {
        return select_method_wo_parameter(query, type, new Hashtable());
    }

    /// <summary>
    /// type "Text": a query; "sp": a stored procedure, with the Hashtable's entries as its parameters
    /// </summary>
    public DataSet select_method_wo_parameter(string query, string type, Hashtable parameters)
    {
        DataSet result = new DataSet();
        using (DbConnection connection = factory.CreateConnection())
        {
            connection.ConnectionString = setting.ConnectionString;
            DbCommand command = connection.CreateCommand();
            command.CommandText = query;
            command.CommandType = type == "sp" ? CommandType.StoredProcedure : CommandType.Text;
            foreach (DictionaryEntry entry in parameters)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = entry.Key.ToString();
                parameter.Value = entry.Value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = command;
            adapter.Fill(result);
        }
        return result;
    }

    public DataTable selectDataTable(string query)
    {
        DataSet result = select_method_wo_parameter(query, "Text");
        DataTable table = result.Tables[0];
        result.Tables.Remove(table);
        table.TableName = string.Empty;
        return table;
    }

    /// <summary>
    /// The query's first value as text, or empty
    /// </summary>
    public string GetFunctionv(string query)
    {
        DataTable table = selectDataTable(query);
        return table.Rows.Count > 0 ? Convert.ToString(table.Rows[0][0]) : string.Empty;
    }

    public int selectScalarInt(string query)
    {
        string value = GetFunctionv(query);
        return value == string.Empty ? 0 : Convert.ToInt32(value);
    }

    /// <summary>
    /// Number of semesters in the syllabus of the batch and branch (degree_code)
    /// </summary>
    public int semesterCount(string batchYear, string degreeCode, string batch, string year)
    {
        return selectScalarInt("select count(distinct semester) from subjecttype where batch_year='" + batchYear.Replace("'", "''") + "' and degree_code='" + degreeCode.Replace("'", "''") + "'");
    }
}
