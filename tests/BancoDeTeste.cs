using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web.Security;
using Locadora.BLL;
using Locadora.TOB;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Locadora.Tests
{
    /// <summary>
    /// Each test runs on a fresh database made from App_Data/DB_S_LOCDVD.sql, in a folder of its own
    /// that |DataDirectory| points at, as the site's App_Data.
    /// </summary>
    public abstract class BancoDeTeste
    {
        protected readonly string Pasta;

        static BancoDeTeste()
        {
            // Mono reads applicationSettings from the entry assembly's config, and a test run has
            // none: App.config's values for Locadora.TOB are handed to its Settings here.
            SettingsBase settings = (SettingsBase)typeof(DataClassesDataContext).Assembly
                .GetType("Locadora.TOB.Properties.Settings").GetProperty("Default").GetValue(null, null);
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Locadora.TOB.Properties.Settings");
            foreach (SettingElement setting in section.Settings)
                settings[setting.Name] = setting.Value.ValueXml.InnerText;

            // Membership's first use hands ConfigurationManager over to System.Web's configuration,
            // which hides App.config outside a web host: it is loaded here and App.config put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object appConfig = configSystem.GetValue(null);
            Membership.Provider.ToString();
            configSystem.SetValue(null, appConfig);
        }

        protected BancoDeTeste()
        {
            Pasta = Path.Combine(Path.GetTempPath(), "locadora-testes", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            AppDomain.CurrentDomain.SetData("DataDirectory", Pasta);
            CriarBanco("DB_S_LOCDVD.sdf", "DB_S_LOCDVD.sql");
        }

        protected void CriarBanco(string arquivo, string script)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + Path.Combine(Pasta, arquivo)))
            using (SqliteCommand cmd = con.CreateCommand())
            {
                con.Open();
                cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", script));
                cmd.ExecuteNonQuery();
            }
        }

        protected static UsuarioTOB Usuario(string nome)
        {
            return new UsuarioTOB { CO_USUARIO = Guid.NewGuid().ToString(), DS_NOME = nome, DS_EMAIL = nome + "@locadora.test" };
        }

        protected static TB_DVD NovoDvd(UsuarioTOB dono, string titulo)
        {
            TB_DVD dvd = new TB_DVD { CO_PROPRIETARIO = dono.CO_USUARIO, DS_TITULO = titulo, CO_TIPO_DVD = 1, CO_GENERO = 8, NU_NOTA = 3, NU_QUANTIDADE = 1 };
            new DvdBLL(dvd).Inserir();
            return dvd;
        }

        /// <summary>
        /// A request for the disc, as FilmeController.Locar makes it.
        /// </summary>
        protected static void Solicitar(TB_DVD dvd, UsuarioTOB dono, UsuarioTOB solicitante)
        {
            TB_DVD objDVD = DvdBLL.Listar(dvd.CO_SEQ_DVD);
            objDVD.FL_LOCADO = true;
            new DvdBLL(objDVD).AlugarFilme(dono, solicitante);
        }
    }
}
