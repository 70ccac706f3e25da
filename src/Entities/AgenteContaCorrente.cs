/*
 * AgenteContaCorrente adds a ValorSaldo amount to every Movimentos field, and SaldoInicial carries
 * a lone ValorSaldoInicial amount.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    public class AgenteContaCorrente
        : Movimentos
    {
        public decimal ValorSaldo { get; set; }
        public AgenteContaCorrente() { }
    }
    public class SaldoInicial
    {
        public decimal ValorSaldoInicial { get; set; }        
        public SaldoInicial() { }
    }
}
