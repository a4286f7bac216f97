/*
 * Declares two NaoPerturbe operations. One logs a single consultation of a phone and CPF with its
 * origin, type, login and promoter. The other reads a promoter's consultations for a date range as
 * a DataSet.
 */
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherNaoPerturbe
    {
        DataSet ConsultarRelatorioDeConsultas(int pCodigoPromotora, DateTime pDataIni, DateTime pDataFim, string pTipoConsulta);

        void IncluirLogConsultaNaoPerturbe(string pTelefone, string pOrigem, string pDDD, string pCPF, string pTipoConsulta, string pLogin, int pCodigoPromotora);
    }
}
