/*
 * Stores contact records in a SQLite file whose single table gets one column per public field of
 * VariablesQSORecord, matched by reflection. Every public method takes the log path, holds
 * databaseLock, and gets its command from Command. Command keeps one shared connection open while
 * the path stays the same; a different path closes it, opens the new file and creates the table if
 * it is absent. ReadAllRecords turns rows back into records, InsertRecord writes one record,
 * CountRecords counts rows, and CloseMDBConnection drops the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace ZalleDor
{
    // The log file: one table, tblContacts, one column per field of VariablesQSORecord (SQLite in place of Access's Jet engine).
    public static class AccessDatabaseManager
    {
        /// <summary>
        /// Serialises every use of the shared connection; callers hold it around Command, and the
        /// CloseMDBConnection call inside Command re-enters it on the same thread, which C# lock
        /// allows.
        /// </summary>
        private static readonly object databaseLock = new object();
        /// <summary>
        /// Null before the first Command and after CloseMDBConnection.
        /// </summary>
        private static SqliteConnection connection;
        /// <summary>
        /// The field order here sets the column order in both CREATE TABLE and INSERT; columnNames
        /// runs parallel to it.
        /// </summary>
        private static readonly FieldInfo[] recordFields = typeof(VariablesQSORecord).GetFields();
        private static readonly string[] columnNames = Array.ConvertAll(recordFields, field => field.Name);

        private static SqliteCommand Command(string path, string text)
        {
            path = ApplicationPath.LocalPath(path);
            // The normalised path is compared with the open connection's DataSource, so repeated
            // calls on one file reuse the connection and a different file reopens it.
            if (connection == null || connection.DataSource != path)
            {
                CloseMDBConnection();
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                List<string> columns = new List<string>();
                foreach (FieldInfo field in recordFields)
                {
                    // fldPrimaryKey becomes the SQLite rowid key, double fields become REAL, and
                    // every other field becomes TEXT, so an int field such as a serial number is
                    // stored as text and converted back on read.
                    columns.Add(field.Name + (field.Name == "fldPrimaryKey" ? " INTEGER PRIMARY KEY" : field.FieldType == typeof(double) ? " REAL" : " TEXT"));
                }
                // IF NOT EXISTS leaves a table already in the file exactly as it is.
                new SqliteCommand("CREATE TABLE IF NOT EXISTS tblContacts (" + string.Join(", ", columns) + ")", connection).ExecuteNonQuery();
            }
            // The command belongs to the caller, but the connection stays open for later calls.
            return new SqliteCommand(text, connection);
        }

        public static List<VariablesQSORecord> ReadAllRecords(string path)
        {
            List<VariablesQSORecord> records = new List<VariablesQSORecord>();
            lock (databaseLock)
            {
                // Rows come back in ascending key order, so the last entries of the list have the
                // highest keys.
                using (SqliteDataReader reader = Command(path, "SELECT * FROM tblContacts ORDER BY fldPrimaryKey").ExecuteReader())
                {
                    while (reader.Read())
                    {
                        VariablesQSORecord record = new VariablesQSORecord();
                        foreach (FieldInfo field in recordFields)
                        {
                            object value = reader[field.Name];
                            // A NULL becomes "" for string fields and the type's default, such as
                            // 0, for value types; other values go through Convert.ChangeType, so
                            // TEXT "3" becomes int 3.
                            field.SetValue(record, value is DBNull ? (field.FieldType == typeof(string) ? "" : Activator.CreateInstance(field.FieldType)) : Convert.ChangeType(value, field.FieldType));
                        }
                        records.Add(record);
                    }
                }
            }
            return records;
        }

        public static void InsertRecord(string path, VariablesQSORecord record)
        {
            lock (databaseLock)
            {
                SqliteCommand insert = Command(path, "INSERT INTO tblContacts (" + string.Join(", ", columnNames) + ") VALUES (@" + string.Join(", @", columnNames) + ")");
                foreach (FieldInfo field in recordFields)
                {
                    // Null field values are written as empty strings; fldPrimaryKey is written as
                    // the record holds it, so it must not already be in the table.
                    insert.Parameters.AddWithValue("@" + field.Name, field.GetValue(record) ?? "");
                }
                insert.ExecuteNonQuery();
            }
        }

        public static int CountRecords(string path)
        {
            lock (databaseLock)
            {
                // COUNT(*) comes back as a 64-bit integer, hence the conversion to int.
                return Convert.ToInt32(Command(path, "SELECT COUNT(*) FROM tblContacts").ExecuteScalar());
            }
        }

        public static void CloseMDBConnection()
        {
            lock (databaseLock)
            {
                if (connection != null)
                {
                    // Disposing closes the file; the next Command opens it again.
                    connection.Dispose();
                    connection = null;
                }
            }
        }
    }
}
