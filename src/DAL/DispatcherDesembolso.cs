using IXTEREN.Acesso;
using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IXTEREN.Cartao.DAL
{
    public class DispatcherDesembolso : DispatcherBaseJD
    {
        private const string PROC_DESEMBOLSO_CONSULTAR = "IXTEREN_SP_Desembolso_Consultar_V2";
        private const string PROC_DESEMBOLSO_INCLUIR = "IXTEREN_SP_Desembolso_Incluir_V1";
        private const string PROC_DESEMBOLSO_ALTERAR = "IXTEREN_SP_Desembolso_Alterar_V1";
        private const string PROC_DESEMBOLSO_EXCLUIR = "IXTEREN_SP_Desembolso_Excluir_V1";

        #region Métodos

        /// <summary>
        /// Verifica se existe desembolso com os filtros informados.
        /// </summary>
        /// <param name="pNrProp">Número da proposta</param>
        /// <param name="pDataBase">Data da base de desembolso</param>
        /// <param name="pDataLiberacao">Data de liberação do desembolso</param>
        /// <returns>True caso exista desembolso com os filtros informados.</returns>
        public bool ExisteDesembolso(int pNrProp, DateTime pDataBase, DateTime? pDataLiberacao = null)
        {
            // Reads every disbursement of the proposal and filters in memory; there is no count
            // query.
            return ConsultarDesembolso(pNrProp, pDataBase, pDataLiberacao).Count > 0;
        }

        /// <summary>
        /// Consulta registros na estrutura TB062 - Desembolso.
        /// </summary>
        /// <param name="pNrProp">Número da proposta do desembolso.</param>
        /// <returns>Lista de objetos Desembolso.</returns>
        public List<Desembolso> ConsultarDesembolso(int pNrProp)
        {
            object[] vParams = { pNrProp };
            return ConverterDataSetEmDesembolso(AcessoTabelasIXTEREN.ObterRegistros(PROC_DESEMBOLSO_CONSULTAR, ref vParams));
        }

        /// <summary>
        /// Consulta registros na estrutura TB062 - Desembolso.
        /// </summary>
        /// <param name="pNrProp">Número da proposta do desembolso.</param>
        /// <param name="pDataBase">Data de base do desembolso.</param>
        /// <param name="pDataLiberacao">Data de liberação do desembolso (opcional).</param>
        /// <returns>Lista de objetos Desembolso.</returns>
        public List<Desembolso> ConsultarDesembolso(int pNrProp, DateTime pDataBase, DateTime? pDataLiberacao = null)
        {
            // Filtering compares dates only, so times of day never affect a match. Without a
            // release date, every release on the base date matches; for example, base 10/03 with
            // releases 11/03 and 12/03 returns both.
            return ConsultarDesembolso(pNrProp)
                .Where(desembolso => desembolso.DataBase.Date == pDataBase.Date)
                .Where(desembolso => !pDataLiberacao.HasValue || (desembolso.DataLiberacao.Date == pDataLiberacao.Value.Date))
                .ToList();
        }

        /// <summary>
        /// Inclui um registro na estrutura TB062 - Desembolso.
        /// </summary>
        /// <param name="pDados">Modelo para registro na estrutura.</param>
        public void IncluirDesembolso(Desembolso pDados)
        {
            // Parameter order comes from ConverterModelEmParams and must match the insert and
            // update procedures alike.
            object[] vParams = ConverterModelEmParams(pDados);
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DESEMBOLSO_INCLUIR, ref vParams);
        }

        /// <summary>
        /// Altera um registro na estrutura TB062 - Desembolso.
        /// </summary>
        /// <param name="pDados">Modelo para alteração do registro na estrutura.</param>
        public void AlterarDesembolso(Desembolso pDados)
        {
            object[] vParams = ConverterModelEmParams(pDados);
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DESEMBOLSO_ALTERAR, ref vParams);
        }

        /// <summary>
        /// Exclui um registro na estrutura TB062 - Desembolso.
        /// </summary>
        /// <param name="pNrProp">Número da proposta do desembolso.</param>
        /// <param name="pDataBase">Data de base do desembolso.</param>
        /// <param name="pDataLiberacao">Data de liberação do desembolso (opcional).</param>
        public void ExcluiDesembolso(int pNrProp, DateTime pDataBase, DateTime? pDataLiberacao = null)
        {
            // A null release date is passed through the null handling, so the procedure decides
            // whether it deletes every release on the base date.
            object[] vParams = { pNrProp, pDataBase, pDataLiberacao };
            vParams = TratarValoresNulos(vParams);
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_DESEMBOLSO_EXCLUIR, ref vParams);
        }

        /// <summary>
        /// Converte um model com as informações do desembolso em um objeto de parametros.
        /// </summary>
        /// <param name="pModel">Model com as informações do desembolso.</param>
        /// <returns>Objeto com os parametros para o banco.</returns>
        private static object[] ConverterModelEmParams(Desembolso pModel)
        {
            // Dates are truncated to midnight before sending, matching the date-only comparison
            // used when reading.
            return new object[] {
                pModel.NumeroProposta,
                pModel.DataBase.Date,
                pModel.DataLiberacao.Date,
                pModel.ValorEmprestimo,
                pModel.ValorTAC,
                pModel.ValorIOF,
                pModel.ValorLiberado,
                pModel.ValorParcela,
                pModel.TaxaCETAM,
                pModel.TaxaCETAA,
                pModel.ValorClubeBeneficios,
                pModel.KeyDesembolso,
                pModel.DataPrimeiroVencimento.Date,
                pModel.DataUltimoVencimento.Date
            };
        }

        /// <summary>
        /// Converte um dataset em uma lista de objetos de desembolso.
        /// </summary>
        /// <param name="ds">DataSet com os registros do desembolso.</param>
        /// <returns>Lista com os desembolso encontrados.</returns>
        private static List<Desembolso> ConverterDataSetEmDesembolso(DataSet ds)
        {
            List<Desembolso> lstDesembolso = new List<Desembolso>();
            if (ValidaConteudoDataSet(ds, 0))
            {
                foreach (DataRow registro in ds.Tables[0].Rows)
                {
                    Desembolso model = new Desembolso();
                    model.NumeroProposta = registro.ExisteCampo("DDNRPROP") ? registro.FieldToInt("DDNRPROP") : 0;
                    // Missing date columns become DateTime.MinValue; such records never match a
                    // real base date in the filtered query.
                    model.DataBase = registro.ExisteCampo("DDDTBASE") ? registro.FieldToDateTime("DDDTBASE") : DateTime.MinValue;
                    model.DataLiberacao = registro.ExisteCampo("DDDTLIB") ? registro.FieldToDateTime("DDDTLIB") : DateTime.MinValue;
                    model.ValorEmprestimo = registro.ExisteCampo("DDVLREMPRESTIMO") ? registro.FieldToDouble("DDVLREMPRESTIMO") : 0;
                    model.ValorTAC = registro.ExisteCampo("DDVLRTAC") ? registro.FieldToDouble("DDVLRTAC") : 0;
                    model.ValorIOF = registro.ExisteCampo("DDVLRIOF") ? registro.FieldToDouble("DDVLRIOF") : 0;
                    model.ValorLiberado = registro.ExisteCampo("DDVLRLIB") ? registro.FieldToDouble("DDVLRLIB") : 0;
                    model.ValorParcela = registro.ExisteCampo("DDVLRPARC") ? registro.FieldToDouble("DDVLRPARC") : 0;
                    model.TaxaCETAM = registro.ExisteCampo("DDVLRCETAM") ? registro.FieldToDouble("DDVLRCETAM") : 0;
                    model.TaxaCETAA = registro.ExisteCampo("DDVLRCETAA") ? registro.FieldToDouble("DDVLRCETAA") : 0;
                    model.ValorClubeBeneficios = registro.ExisteCampo("DDVLRCLUBE") ? registro.FieldToDouble("DDVLRCLUBE") : 0;
                    model.KeyDesembolso = registro.ExisteCampo("DDKEY") ? registro.FieldToString("DDKEY") : null;
                    model.DataPrimeiroVencimento = registro.ExisteCampo("DDPRIMVCTO") ? registro.FieldToDateTime("DDPRIMVCTO") : DateTime.MinValue;
                    model.DataUltimoVencimento = registro.ExisteCampo("DDULTVCTO") ? registro.FieldToDateTime("DDULTVCTO") : DateTime.MinValue;
                    lstDesembolso.Add(model);
                }
            }
            return lstDesembolso;
        }

        #endregion
    }
}
