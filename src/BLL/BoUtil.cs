/*
 * Forwards a key and a SQL text to DispatcherUtil and returns the resulting DataSet; nothing is
 * checked or changed here.
 */
using System.Data;
using IXTEREN.Cartao.DAL;

namespace IXTEREN.Cartao.BLL
{
    public class BoUtil
    {
        #region Métodos públicos da classe

        public DataSet ObterRegistros(string pChave, string pSQL)
        {
            var disp = new DispatcherUtil();

            return disp.ObterRegistros(pChave, pSQL);
        }

        #endregion Métodos públicos da classe
    }
}
