/*
 * Exposes a SQLite database of liturgical readings, rites, hymns, synaxarium entries and their
 * words through Entity Framework Core, one table per DbSet, together with its own copies of the
 * Setting and Resource tables.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;
public class KatamarsDbContext : DbContext
{
    /// <summary>
    /// Every DbSet here is virtual, unlike the other contexts, so a derived context can override
    /// them, for example to return in-memory sets.
    /// </summary>
    public virtual DbSet<HolyFastProphecy> HolyFastProphecies { get; set; }
    public virtual DbSet<HolyFastReading> HolyFastReadings { get; set; }
    public virtual DbSet<HolyFiftyReading> HolyFiftyReadings { get; set; }
    public virtual DbSet<HolyWeekReading> HolyWeekReadings { get; set; }
    public virtual DbSet<HolyWeekReadingDetail> HolyWeekReadingDetails { get; set; }
    public virtual DbSet<JonahReading> JonahReadings { get; set; }
    public virtual DbSet<MariMinaDayReading> MariMinaDayReadings { get; set; }
    public virtual DbSet<MariMinaSundayReading> MariMinaSundayReadings { get; set; }
    public virtual DbSet<MariMinaSynaxarium> MariMinaSynaxariums { get; set; }
    public virtual DbSet<MariMinaSynaxariumWord> MariMinaSynaxariumWords { get; set; }
    public virtual DbSet<Pentecost> Pentecost { get; set; }
    public virtual DbSet<PsalmReadingReference> PsalmReadingReferences { get; set; }
    public virtual DbSet<PsalmReading> PsalmReadings { get; set; }
    public virtual DbSet<ReadingReference> ReadingReferences { get; set; }
    public virtual DbSet<Reading> Readings { get; set; }
    public virtual DbSet<ReadingSource> ReadingSources { get; set; }
    public virtual DbSet<RiteHymn> RiteHymns { get; set; }
    public virtual DbSet<Rite> Rites { get; set; }
    public virtual DbSet<RiteDetail> RiteDetails { get; set; }
    public virtual DbSet<SundayReading> SundayReadings { get; set; }
    public virtual DbSet<SyerianMonstrySynaxarium> SyerianMonstrySynaxariums { get; set; }
    public virtual DbSet<SyerianMonstrySynaxariumWord> SyerianMonstrySynaxariumWords { get; set; }
    public virtual DbSet<Synaxarium> Synaxariums { get; set; }
    public virtual DbSet<SynaxariumWord> SynaxariumWords { get; set; }
    public virtual DbSet<Word> Words { get; set; }
    public virtual DbSet<YearReading> YearReadings { get; set; }
    /// <summary>
    /// Absent a table name on the entity type, EF Core names the table after the property, so this
    /// maps to ReadingInfo and Pentecost maps to Pentecost.
    /// </summary>
    public virtual DbSet<ReadingInfo> ReadingInfo { get; set; }
    public virtual DbSet<RiteHymnDetail> RiteHymnDetails { get; set; }
    /// <summary>
    /// These two tables repeat those in BibleDbContext, but queries here read Katamars.db, so the
    /// two copies can hold different rows.
    /// </summary>
    public virtual DbSet<Setting> Settings { get; set; }
    public virtual DbSet<Shared.Resource> Resources { get; set; }

    /// <summary>
    /// No constructor takes DbContextOptions, so every instance of this class uses this provider
    /// and this path, resolved from the working directory.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
   => optionsBuilder.UseSqlite("Filename=./Database/Katamars.db");



   }
