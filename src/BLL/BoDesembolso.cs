using System;
using System.Collections.Generic;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.DAL;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business layer for a proposal's disbursements. Each call opens its own dispatcher, so
    /// separate calls are not grouped in one transaction.
    /// </summary>
    public class BoDesembolso
    {
        /// <summary>
        /// Inclui lista de desembolso após excluir registros do dia
        /// </summary>
        /// <param name="pDesembolsos"></param>
        public void IncluirDesembolso(List<Desembolso> pDesembolsos)
        {           
            // An empty list returns before any delete, so the day's existing rows are kept and
            // nothing is written.
            if (pDesembolsos.Count == 0)
                return;
            // The proposal number and base date come from the first item only. Every item is
            // assumed to belong to that same proposal and day, and the delete is not repeated for
            // other items.
            int         nrProp = pDesembolsos[0].NumeroProposta;
            DateTime    dtBase = pDesembolsos[0].DataBase;

            // Deleting before inserting makes the call replace the whole day. Calling it twice
            // with the same list leaves one copy. This delete and the inserts after it are not
            // inside one transaction.
            this.ExcluiDesembolso(nrProp, dtBase);

            foreach (Desembolso des in pDesembolsos)
                this.IncluirDesembolso(des);
        }

        /// <summary>
        /// Incluir desembolso
        /// </summary>
        /// <param name="pDados"></param>
        public void IncluirDesembolso(Desembolso pDados)
        {
            DispatcherDesembolso dispatcher = new DispatcherDesembolso();
            dispatcher.IncluirDesembolso(pDados);
        }

        /// <summary>
        /// Consultar desembolso da proposta
        /// </summary>
        /// <param name="pNrProp"></param>
        /// <returns></returns>
        public List<Desembolso> ConsultarDesembolso(int pNrProp)
        {
            DispatcherDesembolso dispatcher = new DispatcherDesembolso();
            return dispatcher.ConsultarDesembolso(pNrProp);
        }

        /// <summary>
        /// Consultar desembolso da proposta em uma data específica
        /// </summary>
        /// <param name="pNrProp"></param>
        /// <param name="pDataBase"></param>
        /// <returns></returns>
        public List<Desembolso> ConsultarDesembolso(int pNrProp, DateTime pDataBase, DateTime? pDataLiberacao = null)
        {
            DispatcherDesembolso dispatcher = new DispatcherDesembolso();
            return dispatcher.ConsultarDesembolso(pNrProp, pDataBase, pDataLiberacao);
        }

        /// <summary>
        /// Excluir desembolso da proposta em uma data específica
        /// </summary>
        /// <param name="pNrProp"></param>
        /// <param name="pDataBase"></param>
        public void ExcluiDesembolso(int pNrProp, DateTime pDataBase, DateTime? pDataLiberacao = null)
        {
            DispatcherDesembolso dispatcher = new DispatcherDesembolso();
            dispatcher.ExcluiDesembolso(pNrProp, pDataBase, pDataLiberacao);
        }
    }
}
