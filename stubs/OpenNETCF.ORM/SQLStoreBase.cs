// Stands in for the OpenNETCF.ORM SQL store base: table creation and upgrade, SQL generation with parameters,
// value conversion between entity properties and SQLite columns, and the raw SQL calls of the app.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace OpenNETCF.ORM
{
    public abstract class SQLStoreBase<TEntityInfo> : DataStore<TEntityInfo> where TEntityInfo : EntityInfo, new()
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        protected abstract IDbConnection Connection { get; }

        /// <summary>
        /// This stub ignores the maintenance argument and always returns the store's one shared
        /// connection. The library's store instead opens a new connection or reuses a held one,
        /// depending on how it is set to keep connections.
        /// </summary>
        public IDbConnection GetConnection(bool maintenance)
        {
            return Connection;
        }

        /// <summary>
        /// The body is empty in this stub, so the shared connection stays open after every call.
        /// The library's version closes and disposes a connection the store is not set to keep
        /// open.
        /// </summary>
        public void DoneWithConnection(IDbConnection connection, bool maintenance) { }

        // One transaction on the store's connection: the writes between BeginTransaction and Commit land together, or none after Rollback.
        public void BeginTransaction() { ExecuteNonQuery("BEGIN", true); }
        public void Commit() { ExecuteNonQuery("COMMIT", true); }
        public void Rollback() { ExecuteNonQuery("ROLLBACK", true); }

        protected override void OnTypeAdded(TEntityInfo entity)
        {
            ValidateTable(Connection, entity);
        }

        // Creates the table, the columns it lacks and the indexes of the entity.
        public void ValidateTable(IDbConnection connection, TEntityInfo entity)
        {
            lock (sync)
            {
                string table = Quote(entity.EntityName);
                Execute(connection, "CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(", ", entity.Fields.Select(f => ColumnDefinition(entity, f, true))) + ")");
                var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info(" + table + ")";
                    using (var reader = cmd.ExecuteReader())
                        while (reader.Read()) existing.Add(Convert.ToString(reader["name"]));
                }
                foreach (var f in entity.Fields.Where(f => !existing.Contains(f.Column)))
                    Execute(connection, "ALTER TABLE " + table + " ADD COLUMN " + ColumnDefinition(entity, f, false));
                foreach (var f in entity.Fields.Where(f => !f.Attribute.IsPrimaryKey && (f.Attribute.SearchOrder != FieldSearchOrder.NotSearchable || f.Attribute.RequireUniqueValue)))
                    Execute(connection, "CREATE INDEX IF NOT EXISTS " + Quote("ix_" + entity.EntityName + "_" + f.Column) + " ON " + table + " (" + Quote(f.Column)
                        + (f.Attribute.SearchOrder == FieldSearchOrder.Descending ? " DESC" : "") + ")");
            }
        }

        private static string ColumnDefinition(TEntityInfo entity, FieldMap f, bool withKey)
        {
            var a = f.Attribute;
            string def;
            Type t = f.Type;
            if (a.IsPrimaryKey && withKey && (t == typeof(int) || t == typeof(long)))
                return Quote(f.Column) + " INTEGER PRIMARY KEY" + (entity.IsIdentity ? " AUTOINCREMENT" : "");
            if (t == typeof(string)) def = "NVARCHAR(" + (a.Length > 0 ? a.Length : 4000) + ") COLLATE NOCASE";
            else if (t == typeof(decimal)) def = "NUMERIC(" + (a.Precision > 0 ? a.Precision : 18) + "," + a.Scale + ")";
            else if (t == typeof(DateTime)) def = "DATETIME";
            else if (t == typeof(Guid)) def = "UNIQUEIDENTIFIER";
            else if (t == typeof(long)) def = "BIGINT";
            else if (t == typeof(double) || t == typeof(float)) def = "FLOAT";
            else if (t == typeof(byte[])) def = "IMAGE";
            else def = "INTEGER";
            if (a.IsPrimaryKey && withKey) def += " PRIMARY KEY";
            if (a.DefaultValue != null) def += " DEFAULT " + Literal(ToDb(a.DefaultValue, f));
            return Quote(f.Column) + " " + def;
        }

        private static string Literal(object v)
        {
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            if (v is byte[]) return "X'" + BitConverter.ToString((byte[])v).Replace("-", "") + "'";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        // Property value -> bound value (bool 0/1, enum int, Guid blob, DateTime ISO text, decimal rounded to Scale)
        private static object ToDb(object v, FieldMap f)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            Type t = f != null ? f.Type : v.GetType();
            if (t.IsEnum) t = typeof(int);
            try
            {
                if (t == typeof(bool)) return Convert.ToBoolean(v) ? 1 : 0;
                if (t == typeof(Guid)) return (v is Guid ? (Guid)v : new Guid(v.ToString())).ToByteArray();
                if (t == typeof(DateTime)) return Convert.ToDateTime(v, CultureInfo.InvariantCulture).ToString(DateFormat, CultureInfo.InvariantCulture);
                if (t == typeof(decimal))
                {
                    decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    if (f != null && f.Attribute.Scale > 0) d = Math.Round(d, f.Attribute.Scale, MidpointRounding.AwayFromZero);
                    return (double)d;
                }
                if (t == typeof(string)) return v.ToString();
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return v is Enum ? Convert.ToInt32(v) : v;
            }
        }

        // Column value -> property value
        private static object FromDb(object v, Type t)
        {
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v, CultureInfo.InvariantCulture));
            if (t == typeof(Guid)) return v is Guid ? v : v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString());
            if (t == typeof(DateTime)) return v is DateTime ? v : DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
            if (t == typeof(bool)) return v is bool ? v : Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        private static string AddParameter(IDbCommand cmd, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = "@p" + cmd.Parameters.Count;
            p.Value = value;
            cmd.Parameters.Add(p);
            return p.ParameterName;
        }

        private static string Where(TEntityInfo entity, IEnumerable<FilterCondition> filters, IDbCommand cmd)
        {
            var parts = new List<string>();
            foreach (var c in filters ?? new FilterCondition[0])
            {
                var f = entity.Field(c.FieldName);
                string column = Quote(f != null ? f.Column : c.FieldName);
                object v = ToDb(c.Value, f);
                if (v == DBNull.Value)
                {
                    parts.Add(column + (c.Operator == FilterCondition.FilterOperator.NotEqual ? " IS NOT NULL" : " IS NULL"));
                    continue;
                }
                string op;
                switch (c.Operator)
                {
                    case FilterCondition.FilterOperator.NotEqual: op = " <> "; break;
                    case FilterCondition.FilterOperator.LessThan: op = " < "; break;
                    case FilterCondition.FilterOperator.LessThanOrEqual: op = " <= "; break;
                    case FilterCondition.FilterOperator.GreaterThan: op = " > "; break;
                    case FilterCondition.FilterOperator.GreaterThanOrEqual: op = " >= "; break;
                    case FilterCondition.FilterOperator.Like: op = " LIKE "; break;
                    default: op = " = "; break;
                }
                parts.Add(column + op + AddParameter(cmd, v));
            }
            return parts.Count == 0 ? "" : " WHERE " + string.Join(" AND ", parts);
        }

        private IDbCommand Command(string sql)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        private void Execute(IDbConnection connection, string sql)
        {
            if (debugMode) Console.WriteLine(sql);
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        protected override object[] Query(TEntityInfo entity, IEnumerable<FilterCondition> filters, int fetchCount, int firstRowOffset)
        {
            var rows = new List<object>();
            using (var cmd = Command(""))
            {
                cmd.CommandText = "SELECT " + string.Join(", ", entity.Fields.Select(f => Quote(f.Column))) + " FROM " + Quote(entity.EntityName)
                    + Where(entity, filters, cmd) + " ORDER BY rowid";
                if (fetchCount > 0 || firstRowOffset > 0)
                    cmd.CommandText += " LIMIT " + (fetchCount > 0 ? fetchCount : -1) + " OFFSET " + Math.Max(firstRowOffset, 0);
                if (debugMode) Console.WriteLine(cmd.CommandText);
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        object item = Activator.CreateInstance(entity.EntityType);
                        for (int i = 0; i < entity.Fields.Count; i++)
                        {
                            var f = entity.Fields[i];
                            object v = reader.GetValue(i);
                            if (v is DBNull)
                            {
                                // a value-type property keeps what the constructor set
                                if (!f.Type.IsValueType) f.Property.SetValue(item, null, null);
                            }
                            else
                                f.Property.SetValue(item, FromDb(v, f.Type), null);
                        }
                        rows.Add(item);
                    }
            }
            return rows.ToArray();
        }

        protected override int CountRows(TEntityInfo entity, IEnumerable<FilterCondition> filters)
        {
            using (var cmd = Command(""))
            {
                cmd.CommandText = "SELECT COUNT(*) FROM " + Quote(entity.EntityName) + Where(entity, filters, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        protected override void DeleteRows(TEntityInfo entity, IEnumerable<FilterCondition> filters)
        {
            using (var cmd = Command(""))
            {
                cmd.CommandText = "DELETE FROM " + Quote(entity.EntityName) + Where(entity, filters, cmd);
                if (debugMode) Console.WriteLine(cmd.CommandText);
                cmd.ExecuteNonQuery();
            }
        }

        protected override void InsertRow(TEntityInfo entity, object item)
        {
            var fields = entity.Fields.Where(f => !(entity.IsIdentity && f == entity.PrimaryKey)).ToList();
            using (var cmd = Command(""))
            {
                var values = fields.Select(f => AddParameter(cmd, ToDb(f.Property.GetValue(item, null), f))).ToList();
                cmd.CommandText = "INSERT INTO " + Quote(entity.EntityName) + " (" + string.Join(", ", fields.Select(f => Quote(f.Column)))
                    + ") VALUES (" + string.Join(", ", values) + ")";
                if (debugMode) Console.WriteLine(cmd.CommandText);
                cmd.ExecuteNonQuery();
            }
            if (entity.IsIdentity)
                using (var cmd = Command("SELECT last_insert_rowid()"))
                    entity.PrimaryKey.Property.SetValue(item, FromDb(cmd.ExecuteScalar(), entity.PrimaryKey.Type), null);
        }

        // fieldName null: every column but the key
        protected override void UpdateRow(TEntityInfo entity, object item, string fieldName)
        {
            var fields = entity.Fields.Where(f => f != entity.PrimaryKey && (fieldName == null || string.Equals(f.Column, fieldName, StringComparison.OrdinalIgnoreCase))).ToList();
            if (fields.Count == 0) return;
            using (var cmd = Command(""))
            {
                string set = string.Join(", ", fields.Select(f => Quote(f.Column) + " = " + AddParameter(cmd, ToDb(f.Property.GetValue(item, null), f))));
                var key = entity.PrimaryKey != null ? new List<FieldMap> { entity.PrimaryKey } : entity.Fields;
                cmd.CommandText = "UPDATE " + Quote(entity.EntityName) + " SET " + set
                    + Where(entity, key.Select(f => new FilterCondition(f.Column, f.Property.GetValue(item, null))), cmd);
                if (debugMode) Console.WriteLine(cmd.CommandText);
                cmd.ExecuteNonQuery();
            }
        }

        // Runs arbitrary SQL (the admin console); returns the affected row count, or -1 on error when throwExceptions is false.
        public int ExecuteNonQuery(string sql, bool throwExceptions)
        {
            lock (sync)
                try
                {
                    using (var cmd = Command(sql)) return cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    if (throwExceptions) throw;
                    return -1;
                }
        }

        // Integral results that fit are returned as int, as SQL CE did for "select max(id) ...".
        public object ExecuteScalar(string sql)
        {
            lock (sync)
                using (var cmd = Command(sql))
                {
                    object result = cmd.ExecuteScalar();
                    if (result is long && (long)result >= int.MinValue && (long)result <= int.MaxValue) return (int)(long)result;
                    if (result is short || result is byte) return Convert.ToInt32(result);
                    return result;
                }
        }
    }
}
