/*
 * Stores and reads account, person and process identifiers and biometric records, each method
 * opening a new DispatcherContaAarin and passing its arguments through. The shorter overloads fill
 * the missing fields with defaults and delegate to the full ones, so every write of a kind reaches
 * one dispatcher call. Lookups and updates key on the person id, while the id insert keys on the
 * proposal number.
 */
using System;
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.BLL.Interfaces;
using IXTEREN.Padrao.DML.TiposHistorico;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.BLL.Aarin;
using System.Security.Principal;
using ContaSharedClass = aarin.conta.SharedClass.contaDTO;
using IXTEREN.Cartao.Integracoes.Contas.RemessaAarin.ModelosJson.SharedClass;

namespace IXTEREN.Cartao.BLL
{
    public class BoContaAarin
    {

        /// <summary>
        /// The task, primary external and partner ids are sent as null; pDatabase may also be null.
        /// </summary>
        public void IncluirIdsAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pProcessId, DateTime? pDatabase)
        {
            this.IncluirIdsAarin(pNumeroProposta, pAccountId, pPersonId, pProcessId, null, null, null, pDatabase);
        }

        public void IncluirIdsAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pProcessId, string pTaskId, string pPrimaryExternalId, string pPartnerId, DateTime? pDatabase)
        {

            DispatcherContaAarin dsp = new DispatcherContaAarin();
            dsp.IncluirIdsAarin(pNumeroProposta, pAccountId, pPersonId, pProcessId, pTaskId, pPrimaryExternalId, pPartnerId, pDatabase);

        }


        /// <summary>
        /// Updates the rows found by person id rather than by proposal number, setting only the
        /// task and primary external ids.
        /// </summary>
        public void AtualizarIdsPorPersonId(string pPersonId, string pTaskId, string pPrimaryExternalId)
        {

            DispatcherContaAarin dsp = new DispatcherContaAarin();
            dsp.AtualizarIdsPorPersonId(pPersonId, pTaskId, pPrimaryExternalId);

        }

        public AarinIDs ConsultarAarinIDsPorPersonId(string pPersonId)
        {
            DispatcherContaAarin dsp = new DispatcherContaAarin();
            return dsp.ConsultarAarinIDsPorPersonId(pPersonId);
        }

        /// <summary>
        /// Records a biometric entry with an empty URL, not confirmed and no update time, to be
        /// completed later by AtualizarBioMetria.
        /// </summary>
        public void IncluirBiometria(string pIdConta, string pIdPessoa, string pTaskId, DateTime pCreatedAt)
        {
          
            this.IncluirBiometria(pIdConta,  pIdPessoa,  pTaskId,  pCreatedAt, string.Empty, false, null);

        }

        public void IncluirBiometria(string pIdConta, string pIdPessoa, string pTaskId, DateTime pCreatedAt, string pUrl, bool pConfirmed, DateTime? pUpdatedAt)
        {

            DispatcherContaAarin dsp = new DispatcherContaAarin();
            dsp.IncluirBiometria(pIdConta, pIdPessoa, pTaskId, pCreatedAt, pUrl, pConfirmed, pUpdatedAt);

        }

        /// <summary>
        /// Unlike the insert, this takes no account id and requires a non-null update time; the
        /// record is matched by person and task ids.
        /// </summary>
        public void AtualizarBioMetria(string pIdPessoa, string pTaskId, string pUrl, bool pConfirmed, DateTime pUpdatedAt)
        {

            DispatcherContaAarin dsp = new DispatcherContaAarin();
            dsp.AtualizarBioMetria(pIdPessoa, pTaskId, pUrl, pConfirmed, pUpdatedAt);

        }

        /// <summary>
        /// Returns the dispatcher's AarinBiometria for the person id as is.
        /// </summary>
        public AarinBiometria ConsultarBiometriaPorIdPessoa(string pIdPessoa)
        {
            DispatcherContaAarin dsp = new DispatcherContaAarin();
            return dsp.ConsultarBiometriaPorIdPessoa(pIdPessoa);
        }

    }
}
