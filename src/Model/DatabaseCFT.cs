/*
 * Entity Framework Core context for a PostgreSQL database, reached through the Npgsql provider.
 * Each instance reads the "DatabaseCFT" connection string from the application configuration in
 * OnConfiguring. OnModelCreating declares every key, one renamed column, two column defaults and
 * the one-to-many links between the tables. The V_ sets are keyless types, so they can be queried
 * but never tracked or saved.
 */
namespace CloudForensics.Model
{
    using System.Configuration;
    using Microsoft.EntityFrameworkCore;
    
    public partial class DatabaseCFT : DbContext
    {
        /// <summary>
        /// Parameterless, so callers can simply create the context with new; all configuration
        /// comes from OnConfiguring.
        /// </summary>
        public DatabaseCFT()
        {
        }
    
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // If no "DatabaseCFT" entry exists, the indexer returns null, and reading
            // ConnectionString throws when the context is first used.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["DatabaseCFT"].ConnectionString);
        }
    
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ACTIVITY_LOG>().HasKey(s => s.LOG_ID);
            // Each relationship names its foreign key property explicitly, so EF uses FK_VM, fk_vm
            // and the other listed columns instead of inventing shadow keys.
            modelBuilder.Entity<ACTIVITY_LOG>().HasOne(s => s.MACHINE).WithMany(s => s.ACTIVITY_LOG).HasForeignKey(s => s.FK_VM);
            modelBuilder.Entity<COUNTRy>().HasKey(s => s.COUNTRY_ID);
            // The class's COUNTRY1 property is read from and written to the column named COUNTRY.
            modelBuilder.Entity<COUNTRy>().Property(s => s.COUNTRY1).HasColumnName("COUNTRY");
            modelBuilder.Entity<CYBER_INCIDENTS>().HasKey(s => s.IncidentID);
            modelBuilder.Entity<CYBER_INCIDENTS>().HasOne(s => s.MACHINE).WithMany(s => s.CYBER_INCIDENTS).HasForeignKey(s => s.fk_vm);
            modelBuilder.Entity<CYBER_INCIDENTS>().HasOne(s => s.USER).WithMany(s => s.CYBER_INCIDENTS).HasForeignKey(s => s.fk_user);
            modelBuilder.Entity<ForensicCommand>().HasKey(s => s.CommandID);
            modelBuilder.Entity<HOST>().HasKey(s => s.HOST_ID);
            // When STORAGE_USED is null at insert, EF Core leaves it out of the statement and the
            // database supplies "0". The Host page never sets it, so every host it creates starts
            // at "0".
            modelBuilder.Entity<HOST>().Property(s => s.STORAGE_USED).HasDefaultValue("0");
            modelBuilder.Entity<HOST>().HasOne(s => s.COUNTRy).WithMany(s => s.HOSTs).HasForeignKey(s => s.FK_COUNTRY);
            modelBuilder.Entity<HOST_USEAGE>().HasKey(s => s.USEAGE_ID);
            modelBuilder.Entity<HOST_USEAGE>().HasOne(s => s.HOST).WithMany(s => s.HOST_USEAGE).HasForeignKey(s => s.FK_HOST);
            modelBuilder.Entity<MACHINE>().HasKey(s => s.MACHINEID);
            // MACHINEID is never generated by EF or the database, so each new MACHINE must already
            // carry its key when saved.
            modelBuilder.Entity<MACHINE>().Property(s => s.MACHINEID).ValueGeneratedNever();
            modelBuilder.Entity<MACHINE>().HasOne(s => s.HOST).WithMany(s => s.MACHINES).HasForeignKey(s => s.FK_HOST);
            modelBuilder.Entity<MailBox>().HasKey(s => s.MailID);
            // MailID is likewise never generated, so callers supply it.
            modelBuilder.Entity<MailBox>().Property(s => s.MailID).ValueGeneratedNever();
            modelBuilder.Entity<SystemInformation>().HasKey(s => s.SIID);
            // WithMany() takes no argument because VM_RESULTS has no collection back to these
            // rows. The link is one-way, and TASK_LIST below works the same way.
            modelBuilder.Entity<SystemInformation>().HasOne(s => s.VM_RESULTS).WithMany().HasForeignKey(s => s.fk_restult_id);
            modelBuilder.Entity<TASK_LIST>().HasKey(s => s.TsID);
            modelBuilder.Entity<TASK_LIST>().HasOne(s => s.VM_RESULTS).WithMany().HasForeignKey(s => s.fk_restult_id);
            modelBuilder.Entity<USER>().HasKey(s => s.USER_ID);
            // A user inserted with ROLE null gets "User". Registration leaves ROLE unset, so
            // self-registered accounts receive this default.
            modelBuilder.Entity<USER>().Property(s => s.ROLE).HasDefaultValue("User");
            modelBuilder.Entity<USER>().HasOne(s => s.COUNTRy).WithMany(s => s.USERS).HasForeignKey(s => s.FKCOUNTRY);
            // USERS_MACHINES is keyed on its own LOG_ID, while the separate fk_log_id column links
            // it to ACTIVITY_LOG.
            modelBuilder.Entity<USERS_MACHINES>().HasKey(s => s.LOG_ID);
            modelBuilder.Entity<USERS_MACHINES>().HasOne(s => s.ACTIVITY_LOG).WithMany(s => s.USERS_MACHINES).HasForeignKey(s => s.fk_log_id);
            modelBuilder.Entity<VM_RESULTS>().HasKey(s => s.RESULT_ID);
            modelBuilder.Entity<VM_RESULTS>().HasOne(s => s.ACTIVITY_LOG).WithMany(s => s.VM_RESULTS).HasForeignKey(s => s.fk_log_id);
            modelBuilder.Entity<VM_RESULTS>().HasOne(s => s.MACHINE).WithMany(s => s.VM_RESULTS).HasForeignKey(s => s.fk_vm);
            modelBuilder.Entity<VM_RESULTS>().HasOne(s => s.ForensicCommand).WithMany(s => s.VM_RESULTS).HasForeignKey(s => s.fk_command);
            // HasNoKey turns these view types into read-only query results that the context never
            // tracks or writes.
            modelBuilder.Entity<V_ACTIVITY_LOG>().HasNoKey();
            modelBuilder.Entity<V_CYBER_INCIDENTS>().HasNoKey();
            modelBuilder.Entity<V_HOST_LIST>().HasNoKey();
            modelBuilder.Entity<V_HOST_USEAGE>().HasNoKey();
            modelBuilder.Entity<V_MAILBOX>().HasNoKey();
            modelBuilder.Entity<V_USERS>().HasNoKey();
            modelBuilder.Entity<V_VM_RESULTS>().HasNoKey();
            modelBuilder.Entity<V_VMS_LIST>().HasNoKey();
        }
    
        /// <summary>
        /// With no ToTable calls, EF Core takes each table name from its DbSet property. For
        /// example, COUNTRy rows come from a table named COUNTRIES.
        /// </summary>
        public virtual DbSet<ACTIVITY_LOG> ACTIVITY_LOG { get; set; }
        public virtual DbSet<COUNTRy> COUNTRIES { get; set; }
        public virtual DbSet<CYBER_INCIDENTS> CYBER_INCIDENTS { get; set; }
        public virtual DbSet<ForensicCommand> ForensicCommands { get; set; }
        public virtual DbSet<HOST> HOSTs { get; set; }
        public virtual DbSet<HOST_USEAGE> HOST_USEAGE { get; set; }
        public virtual DbSet<MACHINE> MACHINES { get; set; }
        public virtual DbSet<MailBox> MailBoxes { get; set; }
        public virtual DbSet<SystemInformation> SystemInformations { get; set; }
        public virtual DbSet<TASK_LIST> TASK_LIST { get; set; }
        public virtual DbSet<USER> USERS { get; set; }
        public virtual DbSet<USERS_MACHINES> USERS_MACHINES { get; set; }
        public virtual DbSet<VM_RESULTS> VM_RESULTS { get; set; }
        public virtual DbSet<V_ACTIVITY_LOG> V_ACTIVITY_LOG { get; set; }
        public virtual DbSet<V_CYBER_INCIDENTS> V_CYBER_INCIDENTS { get; set; }
        public virtual DbSet<V_HOST_LIST> V_HOST_LIST { get; set; }
        public virtual DbSet<V_HOST_USEAGE> V_HOST_USEAGE { get; set; }
        public virtual DbSet<V_MAILBOX> V_MAILBOX { get; set; }
        public virtual DbSet<V_USERS> V_USERS { get; set; }
        public virtual DbSet<V_VM_RESULTS> V_VM_RESULTS { get; set; }
        public virtual DbSet<V_VMS_LIST> V_VMS_LIST { get; set; }
    }
}
