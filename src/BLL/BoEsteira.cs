/*
 * Manages pipeline ("esteira") models and their activities, and most public methods just create a
 * new DispatcherEsteira and pass the call through. ValidarAtivadadesEsteira checks an activity set
 * and reports problems as HTML: unique numbers, a filled phase, existing targets for the approval,
 * final-approval, pending and rejection paths, process flags, and loops along the approval path
 * from activity 1. ImportarModeloEsteira parses a file, picks and checks the name and destination,
 * builds and validates the activities, then saves header and activities in one transaction and
 * builds audit text. ExportarModeloEsteira goes the other way, GerarDiagramaEsteira walks the
 * approval path to produce @startuml/@enduml diagram text, and CriticarAcionamentoProposta decides
 * whether a user may act on a proposal's current activity.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Clientes.DML;
using IXTEREN.Padrao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util.Tipos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Keeps no instance state: every instance method makes its own DispatcherEsteira per call, so
    /// a throwaway instance works, as GerarDiagramaEsteira uses one.
    /// </summary>
    public class BoEsteira : IExtrairDadosCSV
    {

        /// <summary>
        /// Length limit passed to EsteiraArquivoConversor.Truncar for the model name chosen during
        /// import.
        /// </summary>
        public const int TAMANHO_NOME_ESTEIRA = 40;

        /// <summary>
        /// Returns true with an empty message when nothing is wrong; otherwise returns false with
        /// an HTML message. The AtividadeAPR, AtividadeAPRF, AtividadePEN and AtividadeREP strings
        /// are used with Equals and Contains, so they must not be null. A value without ';' that is
        /// not "0" goes through Convert.ToInt32, so it must be numeric.
        /// </summary>
        public static bool ValidarAtivadadesEsteira(AtividadesEsteira atividadesEsteira, out string mensagemValidacao)
        {
            // Atividade tem que ter a 1
            AtividadeEsteira ativ = atividadesEsteira.Find(a => a.NumeroAtividade == 1);
            // A set with no activity 1 fails right away with a plain-text message, and none of the
            // checks below run.
            if (ativ == null)
            {
                mensagemValidacao = "Não existe uma atividade com o número 1. Favor definir a primeira atividade da Esteira através da atividade 1!";
                return false;
            }

            // Filled only by the loop walk after the foreach, to spot an activity reached twice.
            List<AtividadeEsteira> atividadesInspecionadas = new List<AtividadeEsteira>();
            StringBuilder check = new StringBuilder();
            // Counts messages, not activities: an activity with three problems adds 3, and a
            // detected loop adds 1 more.
            int nroInconsistencia = 0;

            // Valida as atividades
            foreach (var atividade in atividadesEsteira)
            {
                List<string> msgs = new List<string>();

                // Every copy of a repeated number gets this message, so two activities numbered 3
                // count as 2 inconsistencies.
                if (atividadesEsteira.Count(a => a.NumeroAtividade == atividade.NumeroAtividade) > 1)
                {
                    msgs.Add("Está duplicada na esteira: número atividade deve ser único.");
                }

                // Zero or a negative phase counts as unfilled.
                if (atividade.NumeroFase < 1)
                {
                    msgs.Add("Número da fase não preenchido.");
                }

                // An approval target other than "0" needs SituacaoAPR, the state set when the
                // activity is approved.
                if (string.IsNullOrEmpty(atividade.SituacaoAPR) && !atividade.AtividadeAPR.Equals("0"))
                {
                    msgs.Add($"Atividade de aprovação '{atividade.AtividadeAPR}' não possui 'Situação de Aprovação' definida.");
                }

                // A target can be a single number or a ';' list such as "3;5;". Empty pieces are
                // skipped. In this approval list, only pieces that parse are checked against the
                // pipeline. A single value other than "0" must match an existing activity number.
                if (atividade.AtividadeAPR.Contains(";"))
                {
                    string[] nroAtivs = atividade.AtividadeAPR.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                if (!atividadesEsteira.Exists(a => a.NumeroAtividade == nroAtiv))
                                {
                                    msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                                    $"pois não existe a atividade {nroAtiv} na Esteira!");
                                }
                            }
                        }
                    }
                }
                else if (!atividade.AtividadeAPR.Equals("0") && !atividadesEsteira.Exists(a => a.NumeroAtividade == Convert.ToInt32(atividade.AtividadeAPR)))
                {
                    msgs.Add("Erro na atividade " + Convert.ToString(atividade.NumeroAtividade) + " " +
                                   "pois não existe a atividade " + atividade.AtividadeAPR + " na Esteira!");
                }

                if (string.IsNullOrEmpty(atividade.SituacaoAPR) && !atividade.AtividadeAPRF.Equals("0"))
                {
                    msgs.Add($"Atividade de aprovação finaliza '{atividade.NumeroAtividade}' não possui 'Situação de Aprovação' definida.");
                }

                // Same check for the final-approval list. Here, and for pending and rejection, a
                // piece that does not parse is also reported with its raw text, so "4;x" reports
                // "x" as a missing activity.
                if (atividade.AtividadeAPRF.Contains(";"))
                {
                    string[] nroAtivs = atividade.AtividadeAPRF.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                if (!atividadesEsteira.Exists(a => a.NumeroAtividade == nroAtiv))
                                {
                                    msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                                    $"pois não existe a atividade {nroAtiv} na Esteira!");
                                }
                            }
                            else
                            {
                                msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                                $"pois não existe a atividade {strNroAtiv} na Esteira!");
                            }
                        }
                    }
                }
                else if (!atividade.AtividadeAPRF.Equals("0") && !atividadesEsteira.Exists(a => a.NumeroAtividade == Convert.ToInt32(atividade.AtividadeAPRF)))
                {
                    msgs.Add("Erro na atividade " + Convert.ToString(atividade.NumeroAtividade) + " " +
                                    "pois não existe a atividade " + atividade.AtividadeAPRF + " na Esteira!");
                }

                // A pending target other than "0" needs SituacaoPEN.
                if (string.IsNullOrEmpty(atividade.SituacaoPEN) && !atividade.AtividadePEN.Equals("0"))
                {
                    msgs.Add($"Atividade de pendência '{atividade.NumeroAtividade}' não possui 'Situação de Pendência' definida.");
                }

                // Checks the pending targets the same way as the final-approval targets.
                if (atividade.AtividadePEN.Contains(";"))
                {
                    string[] nroAtivs = atividade.AtividadePEN.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                if (!atividadesEsteira.Exists(a => a.NumeroAtividade == nroAtiv))
                                {
                                    msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                                    $"pois não existe a atividade {nroAtiv} na Esteira!");
                                }
                            }
                            else
                            {
                                msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                        $"pois não existe a atividade {strNroAtiv} na Esteira!");
                            }
                        }
                    }
                }
                else if (!atividade.AtividadePEN.Equals("0") && !atividadesEsteira.Exists(a => a.NumeroAtividade == Convert.ToInt32(atividade.AtividadePEN)))
                {
                    msgs.Add("Erro na atividade " + Convert.ToString(atividade.NumeroAtividade) + " " +
                            "pois não existe a atividade " + atividade.AtividadePEN + " na Esteira!");
                }

                // A rejection target other than "0" needs SituacaoREP.
                if (string.IsNullOrEmpty(atividade.SituacaoREP) && !atividade.AtividadeREP.Equals("0"))
                {
                    msgs.Add($"Atividade de reprovação '{atividade.NumeroAtividade}' não possui 'Situação de Reprovação' definida.");
                }

                // Checks the rejection targets the same way as the final-approval targets.
                if (atividade.AtividadeREP.Contains(";"))
                {
                    string[] nroAtivs = atividade.AtividadeREP.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                if (!atividadesEsteira.Exists(a => a.NumeroAtividade == nroAtiv))
                                {
                                    msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                                    $"pois não existe a atividade {nroAtiv} na Esteira!");
                                }
                            }
                            else
                            {
                                msgs.Add($"Erro na atividade {Convert.ToString(atividade.NumeroAtividade)} " +
                                            $"pois não existe a atividade {strNroAtiv} na Esteira!");
                            }
                        }
                    }
                }
                else if (!atividade.AtividadeREP.Equals("0") && !atividadesEsteira.Exists(a => a.NumeroAtividade == Convert.ToInt32(atividade.AtividadeREP)))
                {
                    msgs.Add("Erro na atividade " + Convert.ToString(atividade.NumeroAtividade) + " " +
                       "pois não existe a atividade " + atividade.AtividadeREP + " na Esteira!");
                }

                // The batch and flow-return flags are rejected only when a process is linked and
                // that process does not allow changing the flag. With ProcessoEsteira.NaoDefinido,
                // either flag is accepted.
                if (atividade.PermiteProcessamentoEmLote
                    && !atividade.ProcessoEsteira.GetPermiteAlterarProcessamentoEmLote()
                    && atividade.ProcessoEsteira != ProcessoEsteira.NaoDefinido)
                {
                    msgs.Add($"O processo vinculado não permite processamento em lote.");
                }

                if (atividade.PermiteRetornoFluxo
                    && !atividade.ProcessoEsteira.GetPermiteAlterarRetornoDeFluxo()
                    && atividade.ProcessoEsteira != ProcessoEsteira.NaoDefinido)
                {
                    msgs.Add($"O processo vinculado não permite retorno de fluxo.");
                }

                // Only activities with at least one message appear. The description and each
                // message pass through WebUtility.HtmlEncode, so characters such as < or & show as
                // text inside the <strong>/<ul> markup.
                if (msgs.Count > 0)
                {
                    check.Append($"<strong>'{atividade.NumeroAtividade} - {WebUtility.HtmlEncode(atividade.DescricaoAtividade)}'</strong><ul>");
                    foreach (var checkMsg in msgs)
                    {
                        // Incremented per list item, which keeps the heading count equal to the
                        // number of <li> entries plus any loop entry.
                        nroInconsistencia++;
                        check.Append($"<li>{WebUtility.HtmlEncode(checkMsg)}</li>");
                    }
                    check.Append("</ul>");
                }
            }

            // Valida Looping na esteira
            while (ativ != null)
            {
                // Se retornar no mesmo número de atividade diferente da atividade 1, então é looping
                if (atividadesInspecionadas.Contains(ativ))
                {
                    // A revisit counts as one inconsistency and ends the walk.
                    nroInconsistencia++;
                    check.AppendLine("Loop nas atividades de 'aprovação' encontrado.");
                    break;
                }

                // The walk only continues through activities whose action is AprovarEmEsteira; any
                // other action ends the path being checked.
                if (ativ.AcaoProcessoEsteira != IXTEREN.Padrao.DML.Tipos.TipoAcaoProcessoEsteira.AprovarEmEsteira)
                    break;

                // The next step follows AtividadeAPR, or AtividadeAPRF when AtividadeAPR is "0".
                // The diagram generator uses the same rule.
                string nroAtivsProxAtiv = ativ.AtividadeAPR.Equals("0") ? ativ.AtividadeAPRF : ativ.AtividadeAPR;
                // With a list, every parseable piece moves the walk in turn, recording the current
                // activity first. From activity 1 with "2;3", activity 1 is recorded and the walk
                // moves to 2, then 2 is recorded and it moves to 3, so 3 is checked next.
                if (nroAtivsProxAtiv.Contains(";"))
                {
                    bool avancou = false;
                    string[] nroAtivs = nroAtivsProxAtiv.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                // A piece pointing back to the same activity ends the walk without
                                // counting a loop.
                                if (nroAtiv == ativ.NumeroAtividade)
                                {
                                    // looping encontrado, ok, pode sair
                                    ativ = null;
                                    break;
                                }

                                atividadesInspecionadas.Add(ativ);
                                ativ = atividadesEsteira.Find(a => a.NumeroAtividade == nroAtiv);
                                avancou = true;
                                // A target number that does not exist ends the walk; the foreach
                                // above has already reported it as a missing activity.
                                if (ativ == null)
                                    break;
                            }
                        }
                    }
                    // A list with no parseable piece leaves nothing to follow, so the walk stops.
                    if (!avancou)
                        break;
                }
                else
                {
                    // A single value "0" parses to 0, finds no activity numbered 0 and ends the
                    // walk on the next check.
                    int nroAtiv;
                    if (int.TryParse(nroAtivsProxAtiv, out nroAtiv))
                    {
                        // Self-reference ends the walk without counting a loop, as in the list
                        // branch.
                        if (nroAtiv == ativ.NumeroAtividade)
                        {
                            // looping encontrado, ok, pode sair
                            break;
                        }

                        atividadesInspecionadas.Add(ativ);
                        ativ = atividadesEsteira.Find(a => a.NumeroAtividade == nroAtiv);
                    }
                }
            }

            // The message opens with an <h4> holding the total count, followed by the per-activity
            // lists and any loop line.
            if (nroInconsistencia > 0)
            {
                mensagemValidacao = $"<h4>{nroInconsistencia} inconsistência(s) encontradas nas seguintes atividades</h4> {check.ToString()}";
                return false;
            }
            else
            {
                mensagemValidacao = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// Returns whatever the dispatcher returns. ExportarModeloEsteira and the import flow treat
        /// null as "model not found".
        /// </summary>
        public Esteira ConsultarEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarEsteira(pCodigoEsteira);
        }

        /// <summary>
        /// Full list with no filter. LocalizarModelosComNome loads it on every name check and
        /// filters it in memory.
        /// </summary>
        public Esteiras ConsultarListaEsteiras()
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarListaEsteiras();
        }

        public Esteiras ConsultarListaEsteiras(int pCodigoPromotora)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarListaEsteiras(pCodigoPromotora);
        }

        /// <summary>
        /// Returns the code assigned by the dispatcher. SalvarModeloImportado treats a value of
        /// zero or less as a failed save.
        /// </summary>
        public int IncluirEsteira(Esteira pEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.IncluirEsteira(pEsteira);
        }

        public void AlterarEsteira(Esteira pEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            disp.AlterarEsteira(pEsteira);
        }

        /// <summary>
        /// Replaces the whole activity set: everything stored for the pipeline is deleted, then
        /// each activity is inserted. An empty pAtividadesEsteira leaves the pipeline with no
        /// activities.
        /// </summary>
        public void AtualizarAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario, AtividadesEsteira pAtividadesEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            DispatcherTransacionalIXTEREN transacao = new DispatcherTransacionalIXTEREN();
            // disp is registered with the transaction so the delete and all inserts commit or roll
            // back together. A failure on any insert undoes the delete too.
            transacao.AddDispatcher(disp);
            transacao.BeginTrans();
            try
            {
                disp.ExcluirAtividadesEsteira(pCodigoEsteira, pLoginUsuario);
                foreach (AtividadeEsteira atividade in pAtividadesEsteira)
                {
                    disp.IncluirAtividadeEsteira(pCodigoEsteira, atividade);
                }
                transacao.Commit();
            }
            catch (Exception ex)
            {
                transacao.Rollback();
                // Only the original message is carried into the new exception; the original
                // exception object is not attached.
                throw new MsgErroException("Erro ao atualizar atividades da esteira: " + ex.Message);
            }
        }

        /// <summary>Exporta o modelo de esteira (cabeçalho + atividades) no formato canônico do export/import.</summary>
        public string ExportarModeloEsteira(int pCodigoEsteira, DateTime pGeradoEmUtc, string pProduto, string pAmbienteOrigem)
        {
            // Export needs a saved model; an unknown code raises a warning rather than producing
            // an empty file.
            Esteira esteira = ConsultarEsteira(pCodigoEsteira);
            if (esteira == null)
            {
                throw new MsgWarningException($"Modelo de esteira '{pCodigoEsteira}' não localizado. Salve a esteira antes de exportar.");
            }

            // A model with no stored activities is exported with an empty activity list instead of
            // failing.
            AtividadesEsteira atividades = ConsultarAtividadesEsteira(pCodigoEsteira) ?? new AtividadesEsteira();

            // MontarArquivo combines header, activities and the generation details into the file
            // model, and Serializar turns that into the returned text.
            return Padrao.Servicos.Esteira.EsteiraImportExportService.Serializar(
                EsteiraArquivoConversor.MontarArquivo(esteira, atividades, pGeradoEmUtc, pProduto, pAmbienteOrigem));
        }

        /// <summary>Executa o fluxo completo da importação: valida o arquivo, o nome, o destino, o grafo e persiste o modelo de forma atômica.</summary>
        public ResultadoImportacaoEsteira ImportarModeloEsteira(OpcoesImportacaoEsteira pOpcoes)
        {
            if (pOpcoes == null)
            {
                throw new ArgumentNullException(nameof(pOpcoes));
            }

            // The JSON is parsed into a file model; its Modelo carries the name, source code and
            // activities used below.
            Padrao.Modelos.Esteira.EsteiraModeloArquivo arquivo = Padrao.Servicos.Esteira.EsteiraImportExportService.DesserializarValidar(pOpcoes.Json);
            Padrao.Modelos.Esteira.EsteiraModelo origem = arquivo.Modelo;

            // A non-blank name in the options wins over the one in the file. Either is cut to
            // TAMANHO_NOME_ESTEIRA, so a 45-character name keeps its first 40 characters.
            string nome = EsteiraArquivoConversor.Truncar(string.IsNullOrWhiteSpace(pOpcoes.Nome) ? origem.Nome : pOpcoes.Nome, TAMANHO_NOME_ESTEIRA);
            if (string.IsNullOrWhiteSpace(nome))
            {
                throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.NomeDuplicado, "Informe o nome do modelo de esteira.");
            }

            // Overwrite mode needs a positive destination code that points to an existing model.
            // These checks run before anything is written.
            if (pOpcoes.Modo == ModoImportacaoEsteira.Sobrescrever)
            {
                if (pOpcoes.CodigoDestino <= 0)
                {
                    throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.DestinoInvalido, "Informe o código da esteira que será sobrescrita.");
                }

                if (ConsultarEsteira(pOpcoes.CodigoDestino) == null)
                {
                    throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.DestinoInvalido, "Modelo de esteira '{0}' não localizado. Escolha um modelo existente para sobrescrever.", pOpcoes.CodigoDestino);
                }
            }

            // When overwriting, the destination's own code is skipped in the name check.
            // Overwriting model 12, named "Crédito", with the name "Crédito" therefore passes; the
            // same name under any other code fails. In new-model mode 0 is passed.
            ValidarNomeEsteiraDisponivel(nome, pOpcoes.Modo == ModoImportacaoEsteira.Sobrescrever ? pOpcoes.CodigoDestino : 0);

            // Runs against the activities in origem before they are built. The names it returns
            // end up in ProcessosOmitidos on the result.
            IList<string> processosOmitidos = EsteiraArquivoConversor.SanearProcessos(origem, pOpcoes.ProcessosDisponiveis);

            AtividadesEsteira atividades = EsteiraArquivoConversor.MontarAtividades(origem.Atividades);
            string msgValidacao;
            // Uses the same validation as manual editing. Its HTML message is placed into the
            // exception text, and nothing has been saved at this point.
            if (!ValidarAtivadadesEsteira(atividades, out msgValidacao))
            {
                throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.AtividadesInvalidas, "O arquivo não pôde ser importado. {0}", msgValidacao);
            }

            // In new-model mode, CodigoDestino is placed here, but the code actually used comes
            // from IncluirEsteira inside SalvarModeloImportado.
            Esteira esteira = new Esteira
            {
                CodigoEsteira = pOpcoes.CodigoDestino,
                NomeEsteira = nome
            };

            // Header and activities are saved in one transaction. The returned code is the one
            // later reported and audited.
            int codigoGravado = SalvarModeloImportado(esteira, atividades, pOpcoes.LoginUsuario, pOpcoes.Modo == ModoImportacaoEsteira.Sobrescrever);

            ResultadoImportacaoEsteira resultado = new ResultadoImportacaoEsteira
            {
                CodigoEsteira = codigoGravado,
                Nome = nome,
                Modo = pOpcoes.Modo,
                QuantidadeAtividades = atividades.Count,
                ProcessosOmitidos = processosOmitidos
            };

            // The audit text is built only after a successful save, from the file version, the
            // source code, the file name and size, and the finished result.
            RegistroAuditoriaImportacao auditoria = new RegistroAuditoriaImportacao
            {
                Versao = arquivo.Versao,
                CodigoOrigem = origem.CodigoOrigem
            };
            // Preencher returns the record itself so Montar can be chained; Montar's text is kept
            // in ObservacaoAuditoria.
            resultado.ObservacaoAuditoria = auditoria
                .Preencher(pOpcoes.NomeArquivo, pOpcoes.TamanhoArquivo, origem.CodigoOrigem, resultado)
                .Montar();

            return resultado;
        }

        /// <summary>Informa se já existe um modelo de esteira com o mesmo nome (ignorando caixa e espaços das pontas).</summary>
        public bool NomeEsteiraEmUso(string pNome)
        {
            // A blank name is never reported as in use, and no query runs for it.
            if (string.IsNullOrWhiteSpace(pNome))
            {
                return false;
            }

            // Passes 0 as the code to skip. Matching trims both names and ignores case, so "
            // Crédito " matches "crédito".
            return LocalizarModelosComNome(pNome, 0).Any();
        }

        /// <summary>
        /// Creates the header, or updates it when sobrescrever is true, and then replaces its
        /// activities. All of this happens in one transaction, and the saved code is returned.
        /// </summary>
        private int SalvarModeloImportado(Esteira esteira, AtividadesEsteira atividades, string loginUsuario, bool sobrescrever)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            DispatcherTransacionalIXTEREN transacao = new DispatcherTransacionalIXTEREN();
            transacao.AddDispatcher(disp);
            transacao.BeginTrans();

            try
            {
                int codigoGravado;

                if (sobrescrever)
                {
                    disp.AlterarEsteira(esteira);
                    codigoGravado = esteira.CodigoEsteira;
                }
                else
                {
                    codigoGravado = disp.IncluirEsteira(esteira);
                }

                // This check sits inside the try, so a missing code still reaches a catch below
                // and rolls back.
                if (codigoGravado <= 0)
                {
                    throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.Gravacao, "Não foi possível gravar o modelo de esteira. Nenhuma alteração foi aplicada.");
                }

                // For an overwritten model this removes the old activities before the new set is
                // inserted. The same delete also runs for a newly created code.
                disp.ExcluirAtividadesEsteira(codigoGravado, loginUsuario);
                foreach (AtividadeEsteira atividade in atividades)
                {
                    disp.IncluirAtividadeEsteira(codigoGravado, atividade);
                }

                transacao.Commit();
                return codigoGravado;
            }
            catch (FalhaImportacaoEsteiraException)
            {
                transacao.Rollback();
                throw;
            }
            catch (Exception ex)
            {
                // Any other error is rolled back and turned into a Gravacao import failure that
                // carries the original message.
                transacao.Rollback();
                throw new FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira.Gravacao, "Não foi possível importar o modelo. Nenhuma alteração foi aplicada. {0}", ex.Message);
            }
        }

        /// <summary>Garante que o nome da esteira não esteja em uso, de modo que a regra se mantenha consistente entre a tela e o serviço.</summary>
        private void ValidarNomeEsteiraDisponivel(string pNome, int pCodigoIgnorar)
        {
            // Materialized once so the count check and the list of codes use the same query
            // result.
            List<Esteira> emUso = LocalizarModelosComNome(pNome, pCodigoIgnorar).ToList();
            if (emUso.Count == 0)
            {
                return;
            }

            // Codes are listed in ascending order, so matches 7 and 3 are shown as "3, 7".
            string codigos = string.Join(", ", emUso.Select(item => item.CodigoEsteira).OrderBy(codigo => codigo));
            throw new FalhaImportacaoEsteiraException(
                MotivoFalhaImportacaoEsteira.NomeDuplicado,
                "Já existe um modelo de esteira chamado '{0}' (código {1}). Escolha outro nome para importar.",
                pNome,
                codigos);
        }

        /// <summary>
        /// pNome must not be null because it is trimmed. A stored null name becomes null after
        /// ?.Trim() and never equals a trimmed non-null name. A null list from the dispatcher is
        /// treated as empty.
        /// </summary>
        private IEnumerable<Esteira> LocalizarModelosComNome(string pNome, int pCodigoIgnorar)
        {
            string nome = pNome.Trim();
            IEnumerable<Esteira> esteiras = ConsultarListaEsteiras() ?? new Esteiras();
            return esteiras.Where(item => item.CodigoEsteira != pCodigoIgnorar)
                           .Where(item => string.Equals(item.NomeEsteira?.Trim(), nome, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// pStartRow and pMaxRows pass straight to the dispatcher, which decides how rows are
        /// counted.
        /// </summary>
        public Esteiras ConsultarEsteira_ListaPaginada(int pCodigoEsteira, string pNomeEsteira, int pStartRow, int pMaxRows)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarEsteira_ListaPaginada(pCodigoEsteira, pNomeEsteira, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Counts rows with the same filters as ConsultarEsteira_ListaPaginada; the pair is meant
        /// to serve one paged listing.
        /// </summary>
        public int ConsultarEsteira_QtdListaPaginada(int pCodigoEsteira, string pNomeEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarEsteira_QtdListaPaginada(pCodigoEsteira, pNomeEsteira);
        }

        public AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarAtividadesEsteira(pCodigoEsteira);
        }

        public AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarAtividadeEsteira(pCodigoEsteira, pNumeroAtividade);
        }

        public AtividadeEsteira ConsultarAtividadeEsteiraProposta(int pNumeroProposta)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarAtividadeEsteiraProposta(pNumeroProposta);
        }

        /// <summary>
        /// Reports whether proposals sit on the given activity, as answered by the dispatcher.
        /// </summary>
        public bool AtividadeEsteiraPossuiProposta(int pCodigoEsteira, int pNumeroAtividade)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.AtividadeEsteiraPossuiProposta(pCodigoEsteira, pNumeroAtividade);
        }

        public DataSet ObterAtividadesEsteiraPorOrigem(int pCodigoPromotora, int pCodigoEmpregador)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ObterAtividadesEsteiraPorOrigem(pCodigoPromotora, pCodigoEmpregador);
        }

        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.GetDataSetToCSV(pLoginUsuario);
        }

        public string ConsultarDiagramaEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira disp = new DispatcherEsteira();
            return disp.ConsultarDiagramaEsteira(pCodigoEsteira);
        }

        /// <summary>
        /// A null or empty list returns an empty string. The title comes from the pipeline of the
        /// first activity, which is looked up in the data store on each call.
        /// </summary>
        public static string GerarDiagramaEsteira(List<AtividadeEsteira> atividades, int pAtividadeInicial = 1)
        {
            if (atividades == null || atividades.Count <= 0)
                return string.Empty;

            Esteira esteira = new BoEsteira().ConsultarEsteira(atividades[0].CodigoEsteira);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("@startuml");

            if (esteira != null)
            {
                sb.AppendLine("title " + esteira.CodigoENomeEsteira);
            }

            sb.AppendLine("start");
            // A start number missing from the list also returns an empty string, discarding the
            // lines already built.
            AtividadeEsteira atividade = atividades.Find(a => a.NumeroAtividade == pAtividadeInicial);
            if (atividade == null)
                return string.Empty;

            List<AtividadeEsteira> atividadesInspecionadas = new List<AtividadeEsteira>();
            while (atividade != null)
            {
                // Unlike the validator, which counts a loop as an inconsistency, a revisited
                // activity here throws.
                if (atividadesInspecionadas.Contains(atividade))
                {
                    throw new MsgErroException("Loop nas Atividades de Aprovado encontrado.");
                }

                // Each visited activity becomes a line ":n - description;". When a process is
                // linked, an arrow line follows with its description.
                sb.AppendLine(string.Format(":{0} - {1};", atividade.NumeroAtividade, atividade.DescricaoAtividade));

                if (atividade.ProcessoEsteira != ProcessoEsteira.NaoDefinido)
                    sb.AppendLine("-> " + atividade.ProcessoEsteira.ToDescricao() + ";");

                // The diagram stops after an activity whose action is Finalizar. The validator's
                // walk, by contrast, stops at any action other than AprovarEmEsteira.
                if (atividade.AcaoProcessoEsteira == IXTEREN.Padrao.DML.Tipos.TipoAcaoProcessoEsteira.Finalizar)
                    break;

                string nroAtivsProxAtiv = atividade.AtividadeAPR.Equals("0") ? atividade.AtividadeAPRF : atividade.AtividadeAPR;

                // A list moves through every parseable piece in turn, as in the validator.
                // Activities 1 (target "2") and 2 (Finalizar) give ":1 - ...;", ":2 - ...;", then
                // "stop".
                if (nroAtivsProxAtiv.Contains(";"))
                {
                    bool avancou = false;
                    string[] nroAtivs = nroAtivsProxAtiv.Split(';');
                    foreach (var strNroAtiv in nroAtivs)
                    {
                        if (!string.IsNullOrWhiteSpace(strNroAtiv))
                        {
                            int nroAtiv;
                            if (int.TryParse(strNroAtiv, out nroAtiv))
                            {
                                if (nroAtiv == atividade.NumeroAtividade)
                                {
                                    // looping encontrado, ok, pode sair
                                    atividade = null;
                                    break;
                                }

                                atividadesInspecionadas.Add(atividade);
                                atividade = atividades.Find(a => a.NumeroAtividade == nroAtiv);
                                avancou = true;
                                // A missing target ends the drawing; the stop and @enduml lines
                                // are still written.
                                if (atividade == null)
                                    break;
                            }
                        }
                    }
                    if (!avancou)
                        break;
                }
                else
                {
                    int nroAtiv;
                    if (int.TryParse(nroAtivsProxAtiv, out nroAtiv))
                    {
                        // Self-reference ends the drawing here as well, still closing with stop
                        // and @enduml.
                        if (nroAtiv == atividade.NumeroAtividade)
                        {
                            // looping encontrado, ok, pode sair
                            break;
                        }

                        atividadesInspecionadas.Add(atividade);
                        atividade = atividades.Find(a => a.NumeroAtividade == nroAtiv);
                    }
                }
            };
            // Closing lines are always written once the walk ends by break or by running out of
            // activities, so the text stays balanced with the opening @startuml.
            sb.AppendLine("stop");
            sb.AppendLine("@enduml");

            return sb.ToString();
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws. When every check passes, the
        /// proposal's current activity is returned. pMotivoRecusa is only required for pending and
        /// rejection.
        /// </summary>
        public AtividadeEsteira CriticarAcionamentoProposta(int pNumeroProposta, TipoAcaoEsteira pTipoAcao, Usuario pUsuario, int pMotivoRecusa = 0)
        {
            AtividadeEsteira ativ = ConsultarAtividadeEsteiraProposta(pNumeroProposta) ?? throw new MsgWarningException("Proposta não localizada");

            // && binds tighter than ||, so each line pairs one action with its own next-step
            // setting. Approving fails when AcaoProcessoEsteira is Finalizar, pending fails when
            // AcaoPenProcessoEsteira is Finalizar, and rejecting fails when AcaoRepProcessoEsteira
            // is Finalizar.
            if (pTipoAcao == TipoAcaoEsteira.Aprovar && ativ.AcaoProcessoEsteira == Padrao.DML.Tipos.TipoAcaoProcessoEsteira.Finalizar ||
                pTipoAcao == TipoAcaoEsteira.Pendenciar && ativ.AcaoPenProcessoEsteira == Padrao.DML.Tipos.TipoAcaoProcessoEsteira.Finalizar ||
                pTipoAcao == TipoAcaoEsteira.Reprovar && ativ.AcaoRepProcessoEsteira == Padrao.DML.Tipos.TipoAcaoProcessoEsteira.Finalizar)
                throw new MsgWarningException("Proposta Finalizada e não pode seguir esteira por este caminho!");

            if (pTipoAcao == TipoAcaoEsteira.Pendenciar || pTipoAcao == TipoAcaoEsteira.Reprovar)
            {
                // A recusal reason of 0 counts as not provided.
                if (pMotivoRecusa == 0)
                    throw new MsgWarningException("Favor informar um Motivo de Recusa!");
            }

            if (ativ.ValidaFase)
            {
                // The phase is padded to two digits, so phase 3 must appear as "03" in the user's
                // Fases. A user with no authority, no phases or an empty phase array is refused.
                string numeroFaseAtiv = Convert.ToString(ativ.NumeroFase).PadLeft(2, '0');

                if (pUsuario.AlcadaUsuario?.Fases == null || pUsuario.AlcadaUsuario.Fases.Length == 0 ||
                    !pUsuario.AlcadaUsuario.Fases.Contains(numeroFaseAtiv))
                    throw new MsgWarningException("Usuário não pode atuar nesta fase da Esteira!");
            }

            // Approving needs an approval target; AtividadeAPR "0" means the activity has none.
            if (pTipoAcao == TipoAcaoEsteira.Aprovar && ativ.AtividadeAPR.Equals("0"))
                throw new MsgErroException("Essa atividade não permite " + pTipoAcao.ToDescription());

            // If the stored time fails to parse, horaLimite is left at zero, and the check below
            // then refuses any time after midnight.
            TimeSpan.TryParse(ativ.HoraMaximaAprovacao, out TimeSpan horaLimite);

            TimeSpan horaAtual = DateTime.Now.TimeOfDay;
            // The default maximum hour switches the time limit off. Otherwise the server's local
            // time is compared: with a limit of "17:30", an action at 18:00 is refused.
            if (ativ.HoraMaximaAprovacao != EsteiraArquivoConversor.HORA_MAXIMA_PADRAO)
            {
                if (horaLimite < horaAtual)
                    throw new MsgErroException("Horário excedeu o horário de aprovação configurado!");
            }

            // For approval only: when consecutive approval is not allowed, the user stored on the
            // activity cannot approve it again.
            if (pTipoAcao == TipoAcaoEsteira.Aprovar && !ativ.PermiteAprovacaoConsecutiva && ativ.CodigoUsuario == pUsuario.CodigoUsuario)
                throw new MsgErroException("Essa atividade não permite Aprovação Consecutiva!");

            return ativ;
        }
    }
}
