// Stands in for the OpenNETCF.ORM SQL CE store: the same store kept in one SQLite file through Mono.Data.Sqlite.
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace OpenNETCF.ORM
{
    public class SqliteDataStore : SQLStoreBase<SqlEntityInfo>
    {
        private SqliteConnection connection;

        private readonly string fileName;

        // Opens the file, creating it (and its folder) when missing. Windows paths are turned into local ones.
        public SqliteDataStore(string fileName)
        {
            if (Path.DirectorySeparatorChar != '\\') fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            this.fileName = fileName = Path.GetFullPath(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            connection = new SqliteConnection("Data Source=" + fileName + ";Version=3;");
            connection.Open();
            using (var cmd = connection.CreateCommand())
            {
                // imports insert thousands of rows without a transaction
                cmd.CommandText = "PRAGMA synchronous = OFF";
                cmd.ExecuteNonQuery();
            }
        }

        protected override IDbConnection Connection { get { return connection; } }

        public override void Dispose()
        {
            lock (sync)
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
        }

        public override void DeleteStore()
        {
            Dispose();
            if (File.Exists(fileName)) File.Delete(fileName);
        }
    }
}
