namespace CloudForensics.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class DatabaseCFT : DbContext
    {
        public DatabaseCFT()
            : base("name=DatabaseCFT")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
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
