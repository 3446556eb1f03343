/*
 * Exposes a SQLite database of study material through Entity Framework Core: laws, gospel events
 * and explanations, the life and titles of Jesus, miracles, persons and sermons. Most topics pair
 * with a reference table.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;
public class StudiesDbContext : DbContext
{
    /// <summary>
    /// Each topic set has a matching reference set, GodLaws with GodLawReferences for example.
    /// </summary>
    public DbSet<GodLawReference> GodLawReferences { get; set; }
    public DbSet<GodLaw> GodLaws { get; set; }
    public DbSet<GospelEventReference> GospelEventReferences { get; set; }
    public DbSet<GospelEvent> GospelEvents { get; set; }
    public DbSet<GospelExplainationReference> GospelExplainationReferences { get; set; }
    public DbSet<GospelExplaination> GospelExplainations { get; set; }
    public DbSet<JesusLife> JesusLife { get; set; }
    public DbSet<JesusLifeReference> JesusLifeReferences { get; set; }
    public DbSet<JesusTitleReference> JesusTitleReferences { get; set; }
    public DbSet<JesusTitle> JesusTitles { get; set; }
    public DbSet<MiracleReference> MiracleReferences { get; set; }
    public DbSet<Miracle> Miracles { get; set; }
    public DbSet<PersonEventReference> PersonEventReferences { get; set; }
    public DbSet<PersonEvent> PersonEvents { get; set; }
    public DbSet<Person> Persons { get; set; }
    public DbSet<SermonCategory> SermonCategories { get; set; }
    public DbSet<SermonReference> SermonReferences { get; set; }
    public DbSet<Sermon> Sermons { get; set; }





    /// <summary>
    /// The relative path resolves from the process's working directory, so a run started elsewhere
    /// opens or creates a different Studies.db.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    => optionsBuilder.UseSqlite("Filename=./Database/Studies.db");
}
