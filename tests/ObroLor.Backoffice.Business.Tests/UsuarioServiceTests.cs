/*
 * Tests the user service. Password generation needs no repository, so it runs with null. Every
 * other test calls Servico(), which clears the database and seeds three users, access items and
 * rights before handing back a repository-backed service. The seed covers an active user, an
 * inactive one, and an active one with a blank e-mail and a pending password change.
 */
using Dapper;
using Npgsql;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ObroLor.Backoffice.Business.Tests
{
    public class UsuarioServiceTests
    {
        [Fact]
        public void NovaSenha_GeraSenhasAleatoriasDe7a11CaracteresHexadecimais()
        {
            var servico = new UsuarioService(null);
            var senhas = new HashSet<string>();

            // 200 draws with more than 190 distinct values leave room for a few chance collisions
            // but fail on fixed or low-variety output.
            for (int i = 0; i < 200; i++)
            {
                string senha = servico.NovaSenha();
                Assert.InRange(senha.Length, 7, 11);
                Assert.True(senha.All(c => "0123456789abcdef".Contains(c)), senha);
                senhas.Add(senha);
            }

            Assert.True(senhas.Count > 190);
        }

        static UsuarioService Servico()
        {
            Ambiente.Limpar();
            // User 1 holds AG and CX in company 1, and user 2 holds DI; of these, AG and DI are in
            // module CAD.
            Ambiente.Executar(@"
                INSERT INTO usuarios (idusuario, login, senha, situacao, altsenhaprxlogin, email) VALUES (1, 'ana', 's1', 1, 0, 'ana@x.com'), (2, 'beto', 's2', 0, 0, 'b@x.com'), (3, 'caio', 's3', 1, 1, ' ');
                INSERT INTO itensacesso VALUES ('AG', 'CAD', 'Agentes'), ('DI', 'CAD', 'Dispositivos'), ('CX', 'FIN', 'Caixas');
                INSERT INTO usuariosdireitos VALUES (1, 1, 'AG'), (1, 1, 'CX'), (2, 1, 'DI');");
            return new UsuarioService(new UsuarioRepository(Ambiente.Conexao));
        }

        [Fact]
        public void Autenticar_NuloComSenhaErrada()
        {
            var s = Servico();
            Assert.Equal(1, s.Autenticar("ana", "s1").IdUsuario);
            Assert.Null(s.Autenticar("ana", "s2"));
        }

        [Fact]
        public void RecuperarSenha_Recusas()
        {
            var s = Servico();
            // An unknown login, an inactive user and a blank e-mail are each refused with their
            // own message.
            Assert.Contains("Nenhum registro", Assert.Throws<Exception>(() => s.RecuperarSenha(1, 1, "h", "u", "zeca", "n")).Message);
            Assert.Contains("Inativo", Assert.Throws<Exception>(() => s.RecuperarSenha(1, 1, "h", "u", "beto", "n")).Message);
            Assert.Contains("e-mail", Assert.Throws<Exception>(() => s.RecuperarSenha(1, 1, "h", "u", "caio", "n")).Message);
        }

        [Fact]
        public void RecuperarSenha_GravaSenhaETrocaNoProximoLoginComLog()
        {
            var s = Servico();
            // The arguments are the logged company 7, logged user 8, host, URL, the login to
            // recover and the new password. Recovery stores the new password, sets
            // AltSenhaPrxLogin to 1 and writes one usuarioslog row.
            s.RecuperarSenha(7, 8, "host1", "/senha", "ana", "nova");
            Assert.Equal(1, s.Autenticar("ana", "nova").AltSenhaPrxLogin);
            using var conexao = new NpgsqlConnection(Ambiente.Conexao);
            var log = conexao.QuerySingle("SELECT * FROM usuarioslog");
            Assert.Equal((1, 7m, 8m, "host1", "/senha"), ((int)log.idusuario, (decimal)log.idempresalogada, (decimal)log.idusuariologado, (string)log.userhostname, (string)log.url));
            // The log timestamp must come from the current clock, within a minute.
            Assert.True(DateTime.Now - (DateTime)log.datahora < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void AlterarSenha_RecusaCurtaELimpaTrocaNoProximoLogin()
        {
            var s = Servico();
            // The value "abc" is refused for being shorter than 4 characters. On success the last
            // argument, "cripto", is what authentication then accepts for user 3.
            Assert.Contains("4 caracteres", Assert.Throws<Exception>(() => s.AlterarSenha(1, 1, "h", "u", 3, "abc", "x")).Message);
            s.AlterarSenha(1, 1, "h", "u", 3, "abcd", "cripto");
            // Changing the password clears caio's pending change flag from the seeded 1 to 0.
            Assert.Equal(0, s.Autenticar("caio", "cripto").AltSenhaPrxLogin);
        }

        /// <summary>
        /// Of user 1's rights only AG is in module CAD. DI is in CAD but belongs to user 2, so
        /// exactly one item comes back.
        /// </summary>
        [Fact]
        public void ObterDireitos_DoModuloDoUsuarioNaEmpresa() => Assert.Equal("AG:Agentes", Servico().ObterDireitos(1, 1, "CAD").Select(i => i.Sigla + ":" + i.Descricao).Single());
    }
}
