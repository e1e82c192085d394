// Stands in for the SQLite kit's DataRow: one result row, its values keyed by column name.
using System.Collections.Generic;

public class DataRow : Dictionary<string, object>
{
}
