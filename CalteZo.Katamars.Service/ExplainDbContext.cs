/*
 * Maps three explanation entity types to tables in their own SQLite file, ./Database/Explain.db,
 * apart from the other contexts' databases.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;
public class ExplainDbContext : DbContext
{
    public DbSet<Explain1> Explain1 { get; set; }
    public DbSet<Explain2> Explain2 { get; set; }
    public DbSet<Explain3> Explain3 { get; set; }


    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    => optionsBuilder.UseSqlite("Filename=./Database/Explain.db");
}
