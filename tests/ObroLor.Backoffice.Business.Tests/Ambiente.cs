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

        /// <summary>
        /// Esvazia o banco e grava o cadastro base: pessoas 901 (física) e 902 (jurídica), tipo de
        /// agente 901, agentes 901 e 902, usuário de agente 901 (do agente 901), dispositivos 901
        /// (ATM) e 902 (POS)
        /// </summary>
        public static void Semear()
        {
            Limpar();
            Executar(@"
                INSERT INTO pessoas VALUES (901, 'Maria Silva', 1, '11122233344', NULL), (902, 'Loja Centro Ltda', 2, '11222333000144', 'Loja Centro');
                INSERT INTO agentetipos VALUES (901, 'Revendedor', 1);
                INSERT INTO agentes (agente_id, agentetipo_id, idpessoa, nomefantasia, cpfcnpj) VALUES (901, 901, 902, 'Loja Centro', '11222333000144'), (902, 901, 901, 'Banca da Maria', '11122233344');
                INSERT INTO agenteusuarios (usuario_id, nome, cpfcnpj, email, celular, senha, agente_id) VALUES (901, 'João Operador', '55566677788', 'joao@loja.com', '11999990000', 'x', 901);
                INSERT INTO dispositivos (dispositivo_id, descricao, serial, tipodisp) VALUES (901, 'ATM Centro', 'ATM-901', 0), (902, 'POS Loja', 'POS-902', 1);");
        }

        public static void Executar(string sql, object parametros = null)
        {
            using (var conexao = new NpgsqlConnection(Conexao))
                conexao.Execute(sql, parametros);
        }
    }
}
