/*
 * Manages mandatory-document checklists through DispatcherDocumentosObrigatorios. Lookups and the
 * insert pass straight through. The two edit methods run in a DispatcherTransacionalIXTEREN
 * transaction that writes a history row before changing live data. The int returned by
 * AlterarDocumentosObrigatorios comes from the header history insert and has the same form as the
 * pNrSeq that AtualizarDocumentosObrigatoriosDetalhes files detail history under.
 * ValidarCheckListDocumentosObrigatorios gathers the product, proposal status and attachments,
 * keeps the checklist items that are mandatory for the current status, and hands them to the
 * static pairing check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.DAL;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.BLL
{
    public class BoDocumentosObrigatorios
    {
        public DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID)
        {
            DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();
            return dispatcherDocumentosObrigatorios.ConsultarDocumentoObrigatorio(pID);
        }

        public DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome)
        {
            DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();
            return dispatcherDocumentosObrigatorios.ConsultarListaDocumentosObrigatorios(pNome);
        }

		public int IncluirDocumentosObrigatorios(string pNome, int pCodigoUsuario)
		{	
			DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();	
			return dispatcherDocumentosObrigatorios.IncluirDocumentosObrigatorios(pNome, pCodigoUsuario);
		}

		/// <summary>
		/// The history row is written before the name update, so it is taken while the old name is
		/// still stored. On any failure both steps roll back and a new Exception carrying only the
		/// original message is thrown.
		/// </summary>
		public int AlterarDocumentosObrigatorios(int pID, string pNome, int pUsuarioAlteracao)
		{
			DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();
			DispatcherTransacionalIXTEREN dispatcherTransacionalIXTEREN = new DispatcherTransacionalIXTEREN();

			// The dispatcher is registered before BeginTrans, and both calls run between
			// BeginTrans and Commit, so they succeed or fail together.
			dispatcherTransacionalIXTEREN.AddDispatcher(dispatcherDocumentosObrigatorios);
			dispatcherTransacionalIXTEREN.BeginTrans();
			
			try
			{
                int maiorNrSeq = dispatcherDocumentosObrigatorios.IncluirHistoricoDocumentosObrigatorios(pID, pUsuarioAlteracao);
				dispatcherDocumentosObrigatorios.AlterarDocumentosObrigatorios(pID, pNome);
				dispatcherTransacionalIXTEREN.Commit();
			    return maiorNrSeq;
			}
			catch (Exception ex)
			{
				dispatcherTransacionalIXTEREN.Rollback();
				throw new Exception("Erro na alteração de Documentos Obrigatórios: " + ex.Message);
			}
		}

        /// <summary>
        /// Replaces the whole detail set of one checklist. Every row is stored under
        /// pDocumentoDetalhes[0].ID, so all items are treated as belonging to the first item's
        /// checklist.
        /// </summary>
        public void AtualizarDocumentosObrigatoriosDetalhes(DocumentoDetalhes pDocumentoDetalhes, int pNrSeq)
		{
			DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();
			DispatcherTransacionalIXTEREN dispatcherTransacionalIXTEREN = new DispatcherTransacionalIXTEREN();

			dispatcherTransacionalIXTEREN.AddDispatcher(dispatcherDocumentosObrigatorios);
			dispatcherTransacionalIXTEREN.BeginTrans();

			try
			{
                // The order is needed: old details are copied to history under pNrSeq, then
                // deleted, then reinserted. Deleting first would leave nothing to copy.
                dispatcherDocumentosObrigatorios.IncluirHistoricoDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID, pNrSeq);
				dispatcherDocumentosObrigatorios.ExcluirDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID);

				foreach (DocumentoDetalhe det in pDocumentoDetalhes)
				  dispatcherDocumentosObrigatorios.IncluirDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID, det.TipoDocumento, det.Obrigatorio, det.SituacaoEsteira);
				dispatcherTransacionalIXTEREN.Commit();
			}
			catch (Exception ex)
			{
				dispatcherTransacionalIXTEREN.Rollback();
				throw new Exception("Erro na atualização de Documentos Obrigatórios Detalhes: " + ex.Message);
			}
		}

        public DocumentoDetalhes ConsultarDocumentoDetalhes(int pID)
        {
            DispatcherDocumentosObrigatorios dispatcherDocumentosObrigatorios = new DispatcherDocumentosObrigatorios();
            return dispatcherDocumentosObrigatorios.ConsultarDocumentoDetalhes(pID);
        }

        /// <summary>
        /// Valida se a proposta teve todos os documentos obrigatorios anexados.
        /// </summary>        
        public bool ValidarCheckListDocumentosObrigatorios(int pNumeroProposta)
        {
            BoProposta bo = new BoProposta();

            DML.Produto produtoProposta = new BoProduto().ConsultarProdutoProposta(pNumeroProposta);
            // Missing configuration counts as passing. A missing product, a zero checklist ID, a
            // missing status or an empty checklist returns true. Only a missing attachment list
            // returns false.
            if (produtoProposta == null || produtoProposta.IDDocumentosObrigatorios == 0)
            {
                _logger.Info($"Proposta {pNumeroProposta}: produto não encontrado ou sem documentos obrigatórios configurados.");
                return true;
            }

            PropostasSituacao propostaSituacao = bo.ConsultarSituacaoProposta(pNumeroProposta, true);
            if (propostaSituacao == null || propostaSituacao.Count == 0)
            {
                _logger.Info($"Proposta {pNumeroProposta}: situação da proposta não encontrada.");
                return true;
            }

            PropostaDocumentos propostaAnexos = bo.ConsultarDocumentosProposta(pNumeroProposta);
            if (propostaAnexos == null)
            {
                _logger.Info($"Proposta {pNumeroProposta}: documentos da proposta não encontrados.");
                return false;
            }

            DocumentoDetalhes checkList = ConsultarDocumentoDetalhes(produtoProposta.IDDocumentosObrigatorios);
            if (checkList == null || checkList.Count == 0)
            {
                _logger.Info($"Proposta {pNumeroProposta}: checklist de documentos obrigatórios não encontrado.");
                return true;
            }

            // Only the first status entry is used as the current situation.
            DML.TiposCartao.TipoSituacaoProposta situacaoAtual = propostaSituacao[0].SituacaoProposta;
            _logger.Debug($"Proposta {pNumeroProposta}: validando documentos obrigatórios para situação {situacaoAtual}.");

            // A checklist item counts only if it is mandatory and its SituacaoEsteira converts to
            // the current situation. Mandatory items for other stages are ignored here.
            List<TipoDocumento> tiposObrigatorios = checkList
                .Where(i => i.Obrigatorio && situacaoAtual == DML.TiposCartao.ConverterTipoSituacaoProposta(i.SituacaoEsteira))
                .Select(i => i.TipoDocumento)
                .ToList();

            _logger.Debug($"Proposta {pNumeroProposta}: documentos obrigatórios exigidos: {string.Join(", ", tiposObrigatorios)}");

            return ValidarObrigatoriosComRegraIdentificacao(
                tiposObrigatorios,
                propostaAnexos.Select(d => d.TipoDocumento));
        }

        /// <summary>
        /// NLog logger named after this class, used for the early-exit and diagnostic messages
        /// above.
        /// </summary>
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Valida obrigatórios contra anexados. Documentos de identificação não são exigidos
        /// um a um: basta que um dos pares aceitos (RG + RNE ou OAB + IdentificacaoSplit)
        /// esteja anexado conforme exigido pela checklist.
        /// </summary>
        internal static bool ValidarObrigatoriosComRegraIdentificacao(
            IEnumerable<TipoDocumento> obrigatorios,
            IEnumerable<TipoDocumento> anexados)
        {
            // These four types are the identification documents. The pairing rule checks them
            // instead of requiring each one individually.
            bool EhIdent(TipoDocumento t) =>
                t == TipoDocumento.RG || t == TipoDocumento.RNE ||
                t == TipoDocumento.CarteiraOAB || t == TipoDocumento.IdentificacaoSplit;

            var obr = (obrigatorios ?? Enumerable.Empty<TipoDocumento>()).ToList();
            var anx = new HashSet<TipoDocumento>(anexados ?? Enumerable.Empty<TipoDocumento>());

            // RNE or IdentificacaoSplit counts as a second required document only when RG or
            // CarteiraOAB is also required. If the checklist requires only RNE, temIdObrigatoria
            // is false, and the loop below also skips RNE, so it is never enforced.
            bool temIdObrigatoria = obr.Contains(TipoDocumento.RG) || obr.Contains(TipoDocumento.CarteiraOAB);
            bool segundoObrigatorio = temIdObrigatoria && (obr.Contains(TipoDocumento.RNE) || obr.Contains(TipoDocumento.IdentificacaoSplit));

            // Each accepted pair is checked independently. For example, with obr {RG, RNE} and anx
            // {CarteiraOAB, IdentificacaoSplit}, okRg is false and okOab is true. idRequirement is
            // then true, even though neither RG nor RNE is attached.
            bool okRg  = (!temIdObrigatoria || anx.Contains(TipoDocumento.RG))
                      && (!segundoObrigatorio || anx.Contains(TipoDocumento.RNE));
            bool okOab = (!temIdObrigatoria || anx.Contains(TipoDocumento.CarteiraOAB))
                      && (!segundoObrigatorio || anx.Contains(TipoDocumento.IdentificacaoSplit));

            // Se não há identificação obrigatória na checklist, qualquer conjunto OK.
            bool idRequirement = !temIdObrigatoria || okRg || okOab;

            // Every non-identification requirement must appear in the attachment set, and the
            // first missing one returns false. Duplicates in obr are harmless because the
            // attachment lookup uses a HashSet.
            foreach (var t in obr)
            {
                if (EhIdent(t)) continue; // identificação tratada por idRequirement acima
                if (anx.Contains(t)) continue;
                return false;
            }

            return idRequirement;
        }
    }
}
