/*
 * Creates one data object for Ambiente.SISTEMA_BPO and shares it with other dispatchers, so their
 * work joins the transaction begun, committed or rolled back here.
 */
using IXTEREN.Dados;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherTransacionalJD : DispatcherBaseJD
    {
        public DispatcherTransacionalJD()
        {
            DALDados = FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO);
        }

        public void AddDispatcher(IDispatcherBase pDsp)
        {
            // Replaces the dispatcher's own DALDados, so add it before it starts work meant for
            // this transaction.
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
