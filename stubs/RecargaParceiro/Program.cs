// Stand-in for the recharge partner's API (realizar / confirmar / cancelar a recharge), used by
// the tests and the example in place of the real partner. Recharges are kept in memory by
// TransacaoId, each pending, confirmed or cancelled; refusals answer { "mensagem": "..." }.
// Usage: RecargaParceiro <port>   (listens on http://127.0.0.1:<port> only)
if (args.Length < 1 || !int.TryParse(args[0], out int porta))
{
    Console.Error.WriteLine("Uso: RecargaParceiro <porta>");
    return 1;
}

Dictionary<decimal, string> recargas = new Dictionary<decimal, string>();

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{porta}");
WebApplication app = builder.Build();

app.MapPost("/recargas", (Recarga recarga) =>
{
    lock (recargas)
    {
        if (recargas.ContainsKey(recarga.TransacaoId))
            return Recusa(400, $"Transação {recarga.TransacaoId} já registrada no parceiro");
        if (recarga.Cartoes == null || recarga.Cartoes.Length == 0)
            return Recusa(400, "Nenhum cartão informado");
        if (recarga.Cartoes.Any(c => string.IsNullOrWhiteSpace(c.NumeroCT)))
            return Recusa(400, "Número do cartão não informado");
        if (recarga.Cartoes.Any(c => c.Valor <= 0))
            return Recusa(400, "O valor da recarga deve ser maior que zero");

        recargas[recarga.TransacaoId] = "pendente";
        return Results.Ok();
    }
});

app.MapPost("/recargas/{id:decimal}/confirmar", (decimal id) => Mudar(id, "confirmada"));
app.MapPost("/recargas/{id:decimal}/cancelar", (decimal id) => Mudar(id, "cancelada"));

app.Run();
return 0;

// Only a pending recharge can be confirmed or cancelled.
IResult Mudar(decimal id, string situacao)
{
    lock (recargas)
    {
        if (!recargas.TryGetValue(id, out string atual))
            return Recusa(404, $"Recarga {id} não encontrada");
        if (atual != "pendente")
            return Recusa(409, $"Recarga {id} já {atual}");

        recargas[id] = situacao;
        return Results.Ok();
    }
}

static IResult Recusa(int status, string mensagem)
{
    return Results.Json(new { mensagem }, statusCode: status);
}

record Recarga(decimal TransacaoId, Cartao[] Cartoes, bool Dinheiro);
record Cartao(string NumeroCT, decimal Valor);
