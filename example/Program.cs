// Example of a caller of the library: builds the repositories on OBROLOR_DB, the acquirer and
// recharge partner clients on the stand-ins' URLs and the services on them, then lists the
// acquirer's payments of 2026-12-01..02 (the BigPag stand-in's shipped data), reconciles them and
// prints the stored acquirer records with their reconciled flag.
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Repositories;
using ObroLor.Backoffice.Business.Services;
using ObroLor.Backoffice.Integration.BigPag;
using ObroLor.Backoffice.Integration.RecargaParceiro;
using System;
using System.Collections.Generic;

string conexao = Environment.GetEnvironmentVariable("OBROLOR_DB") ?? "Host=127.0.0.1;Port=5432;Database=obrolor;Username=obrolor;Password=obrolor";
BigPagAPI bigPagAPI = new BigPagAPI(Environment.GetEnvironmentVariable("OBROLOR_BIGPAG_URL") ?? "http://127.0.0.1:5081");
RecargaParceiroAPI recargaParceiroAPI = new RecargaParceiroAPI(Environment.GetEnvironmentVariable("OBROLOR_RECARGA_URL") ?? "http://127.0.0.1:5082");

TransacaoService transacaoService = new TransacaoService(new TransacaoRepository(conexao), new CaixaRepository(conexao), new TransacaoTefRepository(conexao), new TransacaoPixRepository(conexao), new TransacaoReembolsoRepository(conexao), recargaParceiroAPI);
ConciliacaoService conciliacaoService = new ConciliacaoService(
    bigPagAPI,
    new TransacaoAppPixService(new TransacaoAppPixRepository(conexao)),
    new TransacaoPixService(new TransacaoPixRepository(conexao)),
    new TransacaoAppTefService(new TransacaoAppTefRepository(conexao)),
    new TransacaoTefService(new TransacaoTefRepository(conexao)),
    transacaoService,
    new ConciliacaoRepository(conexao));
AdiqTransacaoService adiqTransacaoService = new AdiqTransacaoService(new AdiqTransacaoRepository(conexao));

DateTime dataIni = new DateTime(2026, 12, 1), dataFin = new DateTime(2026, 12, 2);

List<Conciliacoes> pagamentos = conciliacaoService.ObterPagamentosBigPag(dataIni, dataFin, null);
Console.WriteLine($"Pagamentos da adquirente de {dataIni:dd/MM/yyyy} a {dataFin:dd/MM/yyyy}: {pagamentos.Count}");
foreach (Conciliacoes pagamento in pagamentos)
    Console.WriteLine($"  {pagamento.Id}  {pagamento.DataHora:dd/MM/yyyy HH:mm}  {pagamento.MeioPagamento,-8} NSU {pagamento.Nsu}  {pagamento.ValorBruto,8:N2}");

conciliacaoService.Concilar(pagamentos);

Console.WriteLine("Registros da adquirente gravados:");
foreach (AdiqTransacao registro in adiqTransacaoService.Obter(dataIni, dataFin, -1))
    Console.WriteLine($"  {registro.IdTransacao}  {registro.MeioPagamento,-8} bruto {registro.ValBruto,8:N2}  taxa {registro.ValTaxa,6:N2}  conciliado: {registro.ConciliadoDesc}");
