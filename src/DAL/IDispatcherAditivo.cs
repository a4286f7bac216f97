/*
 * Declares how an Aditivo is added, cancelled and looked up by proposal number and addendum type,
 * and how a DataRow is mapped to one.
 */
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherAditivo
    {
        Int32 IncluirAditivo(DML.Aditivo pAditivo);

        void CancelarAditivo(int pNumeroProposta, DML.TiposCartao.TipoPropostaAditivo pTipoAditivo, int pCodUsuCancel,
            DateTime pDataCancelamento);

        DML.Aditivo ConsultarAditivo(int pNumeroProposta, DML.TiposCartao.TipoPropostaAditivo pTipoAditivo);
        DML.Aditivo PreencherDataSetAditivo(DataRow dr);
    }
}
