using System;
using System.Configuration;
using System.IO;
using LiteDB;

namespace Syrenix.Biz.Utils
{
    /// <summary>
    /// Opens the local store: one LiteDB file, at the app setting "LocalDbPath" or, when that is
    /// blank, at Syrenix\syrenix.db in the user's local application data. The connection is
    /// shared, so opens may nest.
    /// </summary>
    public static class DbCenterUtils
    {
        public static LiteDatabase Open()
        {
            string path = ConfigurationManager.AppSettings["LocalDbPath"];
            if (string.IsNullOrWhiteSpace(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syrenix", "syrenix.db");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            return new LiteDatabase(new ConnectionString { Filename = path, Connection = ConnectionType.Shared });
        }
    }
}
