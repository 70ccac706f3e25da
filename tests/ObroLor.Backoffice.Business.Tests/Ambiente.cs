using Dapper;
using Npgsql;
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroLor.Backoffice.Business.Tests
{
    /// <summary>
    /// Banco de testes (OBROLOR_DB, senão o banco local criado por scripts/banco.sh)
    /// </summary>
    public static class Ambiente
    {
        public static string Conexao => Environment.GetEnvironmentVariable("OBROLOR_DB") ?? "Host=127.0.0.1;Port=5432;Database=obrolor;Username=obrolor;Password=obrolor";

        /// <summary>
        /// Esvazia todas as tabelas
        /// </summary>
        public static void Limpar()
        {
            using (var conexao = new NpgsqlConnection(Conexao))
            {
                string tabelas = conexao.ExecuteScalar<string>("SELECT string_agg(tablename, ',') FROM pg_tables WHERE schemaname = 'public'");
                if (tabelas != null)
                    conexao.Execute($"TRUNCATE {tabelas} CASCADE");
            }
        }

        public static void Executar(string sql, object parametros = null)
        {
            using (var conexao = new NpgsqlConnection(Conexao))
                conexao.Execute(sql, parametros);
        }
    }
}
