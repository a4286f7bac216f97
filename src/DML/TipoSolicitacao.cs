/*
 * Three request kinds with values 0 to 2; the last member joins cancelamento and liquidação.
 */
namespace IXTEREN.Cartao.DML
{
    public enum TipoSolicitacao
    {
        Reserva = 0,
        Consulta = 1,
        Cancelamento_Liquidacao = 2
    }
}
