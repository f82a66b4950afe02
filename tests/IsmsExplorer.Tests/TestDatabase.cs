using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// Makes the test database anew from db/schema.sql, once per run, before a service first
    /// opens it. Tests share it, so each one works with names of its own.
    /// </summary>
    internal static class TestDatabase
    {
        static TestDatabase()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(folder, "IsmsExplorer.Tests.db");
            File.Delete(file);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(folder, "schema.sql")), connection))
                    command.ExecuteNonQuery();
            }
        }

        public static void EnsureCreated() { }

        public static string UniqueName(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
