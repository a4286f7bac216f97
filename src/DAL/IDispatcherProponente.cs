/*
 * Declares reading a proponent by code as a Cliente, and inserting a Cliente with an int returned.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherProponente
    {
        Cliente ConsultarProponente_Codigo(int pCodigoProponente);

        int IncluirProponente(Cliente pCli);
    }
}
