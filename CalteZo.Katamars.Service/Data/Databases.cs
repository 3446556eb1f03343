using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service.Data;

/// <summary>
/// The five databases under ./Database of the working directory.
/// </summary>
public static class Databases
{
    /// <summary>
    /// Creates each database that is missing and fills it from the script of the same name
    /// beside it (bible.db from bible.sql, and so on).
    /// </summary>
    public static void EnsureCreated()
    {
        foreach (DbContext context in new DbContext[] { new BibleDbContext(), new KatamarsDbContext(), new ExplainDbContext(), new StudiesDbContext(), new DictionariesDbContext() })
        {
            using (context)
            {
                if (context.Database.EnsureCreated())
                {
                    // Run as a plain command: the scripts hold format templates such as {0}, which
                    // ExecuteSqlRaw would read as parameter placeholders.
                    var connection = context.Database.GetDbConnection();
                    connection.Open();
                    using var command = connection.CreateCommand();
                    command.CommandText = File.ReadAllText(Path.ChangeExtension(connection.DataSource, ".sql"));
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
