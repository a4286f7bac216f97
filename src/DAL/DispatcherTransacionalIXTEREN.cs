/*
 * Owns an IDALDados and shares it with other dispatchers through AddDispatcher, so their commands
 * run on the same object that receives BeginTrans, Commit and Rollback.
 */
using IXTEREN.Dados;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherTransacionalIXTEREN : DispatcherBaseJD
    {
        public DispatcherTransacionalIXTEREN()
            : this(FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO))
        {
        }

        internal DispatcherTransacionalIXTEREN(IDALDados pDados)
        {
            DALDados = pDados;
        }

        public void AddDispatcher(IDispatcherBase pDsp)
        {
            // Call this before the added dispatcher first touches its table access.
            pDsp.DALDados = DALDados;
        }

        public void BeginTrans()
        {
            DALDados.BeginTrans();
        }

        public void Commit()
        {
            DALDados.Commit();
        }

        public void Rollback()
        {
            DALDados.Rollback();
        }
    }
}
