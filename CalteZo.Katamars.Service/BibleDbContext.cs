/*
 * Exposes a SQLite database of Bible text, verse and word references, books, daily readings and
 * map, picture and audio categories through Entity Framework Core, with one table per DbSet below.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

public class BibleDbContext : DbContext
{
    public DbSet<Setting> Settings { get; set; }
    /// <summary>
    /// Written as Shared.Resource so it binds to the type in CalteZo.Katamars.Shared;
    /// KatamarsDbContext maps the same Setting and Resource types, but to tables in its own file.
    /// </summary>
    public DbSet<Shared.Resource> Resources { get; set; }
    public DbSet<Bible> Bible { get; set; }
    public DbSet<BibleHeader> BibleHeaders { get; set; }
    public DbSet<BibleVerseReference> BibleVerseReferences { get; set; }
    public DbSet<BibleWord> BibleWords { get; set; }
    public DbSet<BibleWordReferece> BibleWordRefereces { get; set; }
    public DbSet<Book> Books { get; set; }
    public DbSet<Section> Sections { get; set; }
    public DbSet<BookStat> BookStats { get; set; }
    public DbSet<DailyBread> DailyBread { get; set; }
    public DbSet<DailyBreadReference> DailyBreadReferences { get; set; }
    public DbSet<FlashMapCategory> FlashMapCategories { get; set; }
    public DbSet<FlashMap> FlashMaps { get; set; }
    public DbSet<MapCategory> MapCategories { get; set; }
    public DbSet<Map> Maps { get; set; }
    public DbSet<PictureCategory> PictureCategories { get; set; }
    public DbSet<Picture> Pictures { get; set; }
    public DbSet<AudioCategory> AudioCategories { get; set; }
    public DbSet<Audio> Audios { get; set; }



    /// <summary>
    /// The provider and path are fixed here, and the path is relative, so the file opened depends
    /// on the process's working directory.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    => optionsBuilder.UseSqlite("Filename=./Database/bible.db");
}
