/*
 * Entity Framework Core session over the SQL Server schema: it exposes one DbSet per table, and
 * takes its options either from dependency injection or from a local fallback connection.
 * OnModelCreating supplies what the entity attributes don't express. That means composite primary
 * keys, every foreign key as a relationship with no navigation properties and no delete cascading,
 * and soft-delete filters on t_cikk and t_partner. DependencyRegister builds the real schema from
 * embedded DbUp scripts, so any key or relationship changed here must match those scripts or
 * queries fail at run time.
 */
using Microsoft.EntityFrameworkCore;

namespace Zenrira.Data.Model
{
    public class SyrorelContext : DbContext
    {
        /// <summary>
        /// Creates the context without options, so the connection comes from the OnConfiguring
        /// fallback.
        /// </summary>
        public SyrorelContext()
            : base()
        {
        }

        /// <summary>
        /// AddDbContext in DependencyRegister resolves this constructor with SQL Server options for
        /// the configured connection string, which makes OnConfiguring skip its fallback.
        /// </summary>
        public SyrorelContext(DbContextOptions<SyrorelContext> options)
            : base(options)
        { }

        /// <summary>
        /// EF Core names each table after its DbSet property, so these property names must equal
        /// the table names created by the scripts.
        /// </summary>
        public DbSet<t_ceg> t_ceg { get; set; }
        public DbSet<t_arnev> t_arnev { get; set; }
        public DbSet<t_bizfej> t_bizfej { get; set; }
        public DbSet<t_biztet> t_biztet { get; set; }
        public DbSet<t_biztetegyedi> t_biztetegyedi { get; set; }
        public DbSet<t_biztipus> t_biztipus { get; set; }
        public DbSet<t_cikk> t_cikk { get; set; }
        public DbSet<t_cikkcsoport> t_cikkcsoport { get; set; }
        public DbSet<t_keszlet> t_keszlet { get; set; }
        public DbSet<t_keszletegyedi> t_keszletegyedi { get; set; }
        public DbSet<t_partner> t_partner { get; set; }
        public DbSet<t_partnercsoport> t_partnercsoport { get; set; }
        public DbSet<t_raktar> t_raktar { get; set; }
        public DbSet<t_szam> t_szam { get; set; }
        public DbSet<t_systempref> t_systempref { get; set; }
        public DbSet<t_teendo> t_teendo { get; set; }
        public DbSet<t_leltarfej> t_leltarfej { get; set; }
        public DbSet<t_leltartet> t_leltartet { get; set; }
        public DbSet<t_leltartetegyedi> t_leltartetegyedi { get; set; }
        public DbSet<t_fizetesimod> t_fizetesimod { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // IsConfigured is already true when injected options carry a provider, so only a
            // context built without options gets here.
            if (!optionsBuilder.IsConfigured)
            {
                // Local default SQL Server instance with Windows integrated authentication.
                optionsBuilder.UseSqlServer("Server=.;Database=zenrira;Trusted_Connection=True;");
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Property order in each anonymous key sets the key's column order, and composite
            // foreign keys below are paired with it position by position. EF Core generates no
            // values for composite keys, so callers must set every key part before Add.
            modelBuilder.Entity<t_keszlet>(entity =>
            {
                // One row per raktar_id, cikk_id and ceg_id; adding a second row with the same
                // three values fails at SaveChanges.
                entity.HasKey(e => new
                {
                    e.raktar_id
                    ,
                    e.cikk_id
                    ,
                    e.ceg_id
                });
            });

            modelBuilder.Entity<t_biztipus>(entity =>
            {
                // Order is (biztipus, ceg_id), the reverse of the [Key] attributes' order in
                // t_biztipus, and t_bizfej's foreign key lists its columns in this same order.
                entity.HasKey(e => new
                {
                    e.biztipus
                    ,
                    e.ceg_id
                });
            });

            modelBuilder.Entity<t_szam>(entity =>
            {
                // t_biztipus's foreign key { szam_id, ceg_id } is matched against these two
                // columns in this order.
                entity.HasKey(e => new
                {
                    e.szam_id
                    ,
                    e.ceg_id
                });
            });

            modelBuilder.Entity<t_leltartetegyedi>(entity =>
            {
                // One row per gyariszam for an item within one t_leltarfej header.
                entity.HasKey(e => new
                {
                    e.leltarfej_id
                    ,
                    e.cikk_id
                    ,
                    e.gyariszam
                });
            });

            modelBuilder.Entity<t_biztetegyedi>(entity =>
            {
                // One row per gyariszam for an item within one t_bizfej header.
                entity.HasKey(e => new
                {
                    e.bizfej_id
                    ,
                    e.cikk_id
                    ,
                    e.gyariszam
                });
            });

            modelBuilder.Entity<t_keszletegyedi>(entity =>
            {
                // Unlike t_keszlet, ceg_id is not a key column here even though it is a foreign
                // key below, so one gyariszam for an item and warehouse cannot appear under two
                // companies.
                entity.HasKey(e => new
                {
                    e.raktar_id
                    ,
                    e.cikk_id
                    ,
                    e.gyariszam
                });
            });

            modelBuilder.Entity<t_arnev>(entity =>
            {
                // At most one ar_kod per company.
                entity.HasKey(e => new
                {
                    e.ceg_id
                    ,
                    e.ar_kod
                });
            });

            modelBuilder.Entity<t_systempref>(entity =>
            {
                // At most one value per keyname per company.
                entity.HasKey(e => new
                {
                    e.ceg_id
                    ,
                    e.keyname
                });
            });


            // HasOne<T>().WithMany() with no lambdas declares a foreign key without navigation
            // properties, so related rows must be reached by joining on the id columns. NoAction
            // makes the database refuse to delete a row that still has dependents. Cascading would
            // also give SQL Server several delete paths, for example t_keszlet reaches t_ceg
            // directly and also through t_cikk and t_raktar.
            modelBuilder.Entity<t_arnev>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_systempref>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);


            modelBuilder.Entity<t_biztipus>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            // szam_id is a nullable string, which makes this composite key optional. SQL Server
            // skips the check when any of its columns is null, so a t_biztipus without szam_id is
            // accepted.
            modelBuilder.Entity<t_biztipus>()
                .HasOne<t_szam>()
                .WithMany()
                .HasForeignKey(p => new { p.szam_id, p.ceg_id })
                .OnDelete(DeleteBehavior.NoAction);


            modelBuilder.Entity<t_fizetesimod>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_bizfej>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            // Pairs with t_biztipus's key (biztipus, ceg_id). Because ceg_id is shared, a header
            // can only use a biztipus defined for its own company.
            modelBuilder.Entity<t_bizfej>()
                .HasOne<t_biztipus>()
                .WithMany()
                .HasForeignKey(p => new { p.biztipus, p.ceg_id })
                .OnDelete(DeleteBehavior.NoAction);
            // Every header must point at an existing t_partner row. The t_partner query filter
            // still applies, so joining headers to context.t_partner drops those whose partner has
            // torolve set.
            modelBuilder.Entity<t_bizfej>()
                .HasOne<t_partner>()
                .WithMany()
                .HasForeignKey(p => p.partner_id)
                .OnDelete(DeleteBehavior.NoAction)
                .IsRequired();

            modelBuilder.Entity<t_biztet>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);
            // A t_bizfej row cannot be deleted while t_biztet or t_biztetegyedi rows reference it,
            // so its lines must be removed first in the same SaveChanges or an earlier one.
            modelBuilder.Entity<t_biztet>()
                .HasOne<t_bizfej>()
                .WithMany()
                .HasForeignKey(p => p.bizfej_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_biztetegyedi>()
                .HasOne<t_bizfej>()
                .WithMany()
                .HasForeignKey(p => p.bizfej_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_biztetegyedi>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_partner>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_partner>()
                .HasOne<t_fizetesimod>()
                .WithMany()
                .HasForeignKey(p => p.fizetesimod_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_partner>()
                .HasOne<t_partnercsoport>()
                .WithMany()
                .HasForeignKey(p => p.partnercsoport_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_partnercsoport>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_cikk>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_cikk>()
                .HasOne<t_cikkcsoport>()
                .WithMany()
                .HasForeignKey(p => p.csoport1)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_cikkcsoport>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_keszlet>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_keszlet>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_keszlet>()
                .HasOne<t_raktar>()
                .WithMany()
                .HasForeignKey(p => p.raktar_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_keszletegyedi>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_keszletegyedi>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_keszletegyedi>()
                .HasOne<t_raktar>()
                .WithMany()
                .HasForeignKey(p => p.raktar_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_szam>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_teendo>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_raktar>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_leltarfej>()
                .HasOne<t_ceg>()
                .WithMany()
                .HasForeignKey(p => p.ceg_id)
                .OnDelete(DeleteBehavior.NoAction);

            // Both t_leltartet and t_leltartetegyedi reference t_leltarfej, so deleting a
            // t_leltarfej row requires both kinds of child rows to be removed first.
            modelBuilder.Entity<t_leltartet>()
                .HasOne<t_leltarfej>()
                .WithMany()
                .HasForeignKey(p => p.leltarfej_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_leltartet>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);

            modelBuilder.Entity<t_leltartetegyedi>()
                .HasOne<t_leltarfej>()
                .WithMany()
                .HasForeignKey(p => p.leltarfej_id)
                .OnDelete(DeleteBehavior.NoAction);
            modelBuilder.Entity<t_leltartetegyedi>()
                .HasOne<t_cikk>()
                .WithMany()
                .HasForeignKey(p => p.cikk_id)
                .OnDelete(DeleteBehavior.NoAction);

            // Every LINQ query on t_cikk and t_partner gets a torolve = false condition unless
            // IgnoreQueryFilters() is called. Flagged rows stay in the table, so foreign keys that
            // point at them remain valid. t_ceg also has torolve but no filter.
            modelBuilder.Entity<t_cikk>().HasQueryFilter(p => !p.torolve);
            modelBuilder.Entity<t_partner>().HasQueryFilter(p => !p.torolve);
        }
    }
}
