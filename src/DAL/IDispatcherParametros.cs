/*
 * Declares two update operations that each take a whole Parametros object, one general and one
 * with the TI suffix.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherParametros
    {
        void AtualizarParametros(Parametros pParametros);

        void AtualizarParametrosTI(Parametros pParametros);
    }
}
