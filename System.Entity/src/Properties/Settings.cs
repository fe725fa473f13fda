namespace System.Entity.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// The SQL Server the handlers use; {0} stands for the context's database.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog={0};User ID=sa;Password=sa;Pooling=false")]
        public string ConnectionString {
            get {
                return ((string)(this["ConnectionString"]));
            }
        }
    }
}
