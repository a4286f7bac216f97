/*
 * Base for the data dispatchers. It lazily builds one BaseTabelas per instance from the injected
 * IDALDados and installation code, and offers static helpers that turn null into DBNull and check
 * that a DataSet has rows.
 */
using IXTEREN.Dados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IXTEREN.Cartao.DAL
{
    public abstract class DispatcherBaseJD : IDispatcherBase
    {
        private IDALDados fDALDados;
        private BaseTabelas acessoTabela;
        private string codInstalacao;

        internal DispatcherBaseJD()
        {
        }

        /// <summary>
        /// When not empty, the installation code takes priority over every other choice in
        /// RetornaAcesso.
        /// </summary>
        internal DispatcherBaseJD(string pCodInstalacao)
        {
            codInstalacao = pCodInstalacao;
        }

        internal string CodigoInstalacao
        {
            get { return codInstalacao; }
            set { codInstalacao = value; }
        }

        /// <summary>
        /// Set this before the first AcessoTabelasIXTEREN access; later changes do not reach the
        /// cached accessor.
        /// </summary>
        public IDALDados DALDados
        {
            get { return fDALDados; }
            set { fDALDados = value; }
        }

        /// <summary>
        /// ADO.NET parameters need DBNull.Value rather than null to send a database NULL.
        /// </summary>
        public static object TratarValoresNulos(object obj)
        {
            if (obj != null)
            {
                return obj;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Builds a new array and leaves the input unchanged; the input must not be null, because
        /// foreach over null throws.
        /// </summary>
        public static object[] TratarValoresNulos(object[] objects)
        {
            List<object> valores = new List<object>();
            foreach (object obj in objects)
            {
                valores.Add(TratarValoresNulos(obj));
            }
            return valores.ToArray();
        }

        internal BaseTabelas AcessoTabelasIXTEREN
        {
            get { return RetornaAcesso(Ambiente.SISTEMA_BPO); }
        }

        /// <summary>
        /// Caches the first BaseTabelas built for this instance, so CodigoInstalacao and pAmbiente
        /// are read only on that first call. With an installation code it uses the three-argument
        /// constructor; otherwise an empty pAmbiente falls back to the default system name, and any
        /// other value is passed as the connection name.
        /// </summary>
        private BaseTabelas RetornaAcesso(string pAmbiente)
        {
            if (acessoTabela == null)
            {
                if (!string.IsNullOrEmpty(codInstalacao))
                {
                    acessoTabela = new BaseTabelas(DALDados, pAmbiente, codInstalacao);
                }
                else if (pAmbiente == string.Empty)
                {
                    acessoTabela = new BaseTabelas(DALDados);
                }
                else
                {
                    acessoTabela = new BaseTabelas(DALDados, pAmbiente);
                }
            }
            return acessoTabela;
        }

        /// <summary>
        /// A DataSet with one table and zero rows returns false; null, or one with no tables, also
        /// returns false.
        /// </summary>
        public static bool ValidaConteudoDataSet(DataSet dataSet, int indiceTabela = 0)
        {
            return dataSet != null
                && dataSet.Tables.Count > 0
                && dataSet.Tables[indiceTabela] != null
                && dataSet.Tables[indiceTabela].Rows.Count > 0;
        }
    }
}
