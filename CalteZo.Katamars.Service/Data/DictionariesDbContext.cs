/*
 * Entity Framework Core context over the SQLite file ./Database/Dictionaries.db, relative to the
 * working directory, exposing its encyclopedia, dictionary, theology and question-answer tables.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service.Data;

public class DictionariesDbContext : DbContext
{
    public DbSet<Encyclopedia> Encyclopedia { get; set; }
    public DbSet<Dictionary> Dictionaries { get; set; }
    public DbSet<Theology> Theology { get; set; }
    public DbSet<QA> QAs { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    => optionsBuilder.UseSqlite("Filename=./Database/Dictionaries.db");
}
