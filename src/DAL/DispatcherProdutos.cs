/*
 * Reads and writes loan and card products through named stored procedures, turning DataSet rows
 * into Produto objects and flattening Produto objects back into positional parameter arrays. Reads
 * build the base product with PreencherDataSetProduto and then attach card rates, age limits,
 * financial histories and document templates from further result sets or separate procedure calls.
 * IncluirProduto and AlterarProduto write the main row first and then the child rows. They do all
 * of this inside one transaction on the shared AcessoTabelasIXTEREN.dados connection, so the
 * private Incluir helpers must only be called while that transaction is open. Each helper clears a
 * product's child rows before inserting the new set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util.DAL;
using IXTEREN.Util.Tipos;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for products: every read and write goes through a stored procedure, and writes
    /// that touch several tables run in one transaction on AcessoTabelasIXTEREN.dados.
    /// </summary>
    internal class DispatcherProdutos : DispatcherBaseJD, IXTEREN.Padrao.Interfaces.IExtrairDadosCSV, IDispatcherProdutos
    {
        /// <summary>
        /// Procedure names are passed as-is to AcessoTabelasIXTEREN, so each constant must match a
        /// procedure that exists in the database. Every parameter array built below must follow
        /// that procedure's parameter order.
        /// </summary>
        private const string PROC_PRODUTOS_LISTA = "IXTEREN_SP_PRODUTO_LISTA_V2";
        private const string PROC_PRODUTOS_CONSULTAR = "IXTEREN_SP_PRODUTOS_CONSULTAR_V16";
        private const string PROC_PRODUTOS_CONSULTAR_DESCRICAO = "IXTEREN_SP_PRODUTOS_CONSULTAR_DESCRICAO_V2";
        private const string PROC_PRODUTOS_CONSULTAR_PROMOTORA = "IXTEREN_SP_PRODUTOS_CONSULTAR_PROMOTORA_V3";
        private const string PROC_PRODUTOS_CONSULTAR_PROPOSTA = "IXTEREN_SP_PRODUTOS_CONSULTAR_PROPOSTA_V14";
        private const string PROC_PRODUTOS_HIST_FINANC_CONSULTAR = "IXTEREN_SP_PRODUTOS_HIST_FINANC_CONSULTAR_V1";
        private const string PROC_PRODUTOS_DATASET_CSV = "IXTEREN_SP_PRODUTOS_DATASET_CSV_V1";
        private const string PROC_PRODUTOS_INCLUIR = "IXTEREN_SP_PRODUTOS_INCLUIR_V16";
        private const string PROC_PRODUTOS_CARTAO_INCLUIR = "IXTEREN_SP_PRODUTOS_CARTAO_INCLUIR_V1";
        private const string PROC_PRODUTOS_IDADE_CARTAO_INCLUIR = "IXTEREN_SP_PRODUTOS_IDADE_INCLUIR_V1";
        private const string PROC_PRODUTOS_IDADE_SAQUE_INCLUIR = "IXTEREN_SP_PRODUTOS_IDADE_SAQUE_INCLUIR";
        private const string PROC_PRODUTOS_HIST_FINANC_INCLUIR = "IXTEREN_SP_PRODUTOS_HIST_FINANC_INCLUIR_V1";
        private const string PROC_PRODUTOS_ALTERAR = "IXTEREN_SP_PRODUTOS_ALTERAR_V17";
        private const string PROC_PRODUTOS_CARTAO_ALTERAR = "IXTEREN_SP_PRODUTOS_CARTAO_ALTERAR_V2";
        private const string PROC_PRODUTOS_IDADE_EXCLUIR = "IXTEREN_SP_PRODUTOS_IDADE_EXCLUIR";
        private const string PROC_PRODUTOS_IDADE_SAQUE_EXCLUIR = "IXTEREN_SP_PRODUTOS_IDADE_SAQUE_EXCLUIR_V1";
        private const string PROC_PRODUTOS_HIST_FINANC_EXCLUIR = "IXTEREN_SP_PRODUTOS_HIST_FINANC_EXCLUIR_V1";
        private const string PROC_PRODUTOS_LISTA_PAGINADA = "IXTEREN_SP_PRODUTO_LISTA_PAG_V12";
        private const string PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_CONSULTAR = "IXTEREN_SP_PRODUTOS_TEMPLATES_DOCUMENTOS_CONSULTAR_V1";
        private const string PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_INCLUIR = "IXTEREN_SP_PRODUTOS_TEMPLATES_DOCUMENTOS_INCLUIR_V1";
        private const string PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_EXCLUIR = "IXTEREN_SP_PRODUTOS_TEMPLATES_DOCUMENTOS_EXCLUIR_V1";

        /// <summary>
        /// Returns only the code, name and type of each product, not the full record. With no rows
        /// it returns an empty Produtos, not null.
        /// </summary>
        public Produtos ObterListaProdutos()
        {
            // The list procedure takes no input, but an array is still needed because it is passed
            // by ref.
            object[] parametros = new object[0];
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_LISTA, ref parametros);

            Produtos produtos = new Produtos();
            // Tables[0] is indexed without a count check, so the procedure must always return at
            // least one result set.
            foreach (DataRow dr in resultado.Tables[0].Rows)
            {
                produtos.Add(new Produto()
                {
                    CodigoProduto = dr.FieldToInt("PRCODPROD"),
                    NomeProduto = dr.FieldToString("PRNOMEPROD"),
                    TipoProduto = TiposCartao.ConverterTipoProduto(dr.FieldToInt("PRTPPROD"))
                });
            }

            return produtos;
        }

        /// <summary>
        /// Builds the full product graph from four result sets of one call plus two more procedure
        /// calls. It returns null when the first result set is missing or empty.
        /// </summary>
        public Produto ConsultarProduto(int pCodigoProduto)
        {
            object[] parametros = new object[] { pCodigoProduto };
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_CONSULTAR, ref parametros);

            Produto produto = null;
            if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
            {
                DataRow linhaResultadoProduto = resultado.Tables[0].Rows[0];
                // The first row of the first result set holds the base product. Any further rows
                // there are ignored.
                produto = PreencherDataSetProduto(linhaResultadoProduto);

                // Tables 1 to 3 are indexed directly, so whenever a product row comes back the
                // procedure must also return the card, card-age and withdrawal-age result sets,
                // even if they are empty.
                if (resultado.Tables[1].Rows.Count > 0)
                {
                    DataRow linhaCartao = resultado.Tables[1].Rows[0];
                    // Only the first card row is used. Each column goes through Convert, so a
                    // DBNull in any of them throws InvalidCastException.
                    produto.CartaoConsignado = new ProdutoCartao()
                    {
                        CodigoProduto = Convert.ToInt32(linhaCartao["PCCODPRD"]),
                        PorcentagemCompras = Convert.ToDouble(linhaCartao["PCPRCCOMPRAS"]),
                        PorcentagemSaqueComplementar = Convert.ToDouble(linhaCartao["PCPRCSAQCOMP"]),
                        PorcentagemSaqueRotativo = Convert.ToDouble(linhaCartao["PCPRCSAQROT"]),
                        ValorMinimoSaqueComplementar = Convert.ToDouble(linhaCartao["PCVLRMINSAQCOMP"]),
                        ValorMaximoSaqueComplementar = Convert.ToDouble(linhaCartao["PCVLRMAXSAQCOMP"]),
                        ValorMinimoSaqueRotativo = Convert.ToDouble(linhaCartao["PCVLRMINSAQROT"]),
                        ValorMaximoSaqueRotativo = Convert.ToDouble(linhaCartao["PCVLRMAXSAQROT"]),
                    };
                }

                if (resultado.Tables[2].Rows.Count > 0)
                {
                    foreach (DataRow linhaProdutosIdadeCartao in resultado.Tables[2].Rows)
                    {
                        // Adds into the lists already on the Produto built above. Card age limits
                        // carry a FatorRMC, while withdrawal limits below do not.
                        produto.LimitesIdadeCartao.Add(new ProdutoIdade()
                        {
                            CodigoProduto = Convert.ToInt32(linhaProdutosIdadeCartao["PICODPRD"]),
                            IdadeMaxima = Convert.ToInt32(linhaProdutosIdadeCartao["PIIDADEMAX"]),
                            FatorRMC = Convert.ToDouble(linhaProdutosIdadeCartao["PIFATORRMC"]),
                            ValorMaximoOperacao = Convert.ToDouble(linhaProdutosIdadeCartao["PIVLROPERMAX"]),
                        });
                    }
                }

                if (resultado.Tables[3].Rows.Count > 0)
                {
                    foreach (DataRow linhaProdutosIdadeSaque in resultado.Tables[3].Rows)
                    {
                        // Withdrawal age rows use the PS column prefix and leave FatorRMC unset,
                        // unlike the card age rows above.
                        produto.LimitesIdadeSaque.Add(new ProdutoIdade()
                        {
                            CodigoProduto = Convert.ToInt32(linhaProdutosIdadeSaque["PSCODPRD"]),
                            IdadeMaxima = Convert.ToInt32(linhaProdutosIdadeSaque["PSIDADEMAX"]),
                            ValorMaximoOperacao = Convert.ToDouble(linhaProdutosIdadeSaque["PSVLROPERMAX"]),
                        });
                    }
                }

                // These two lists come from their own procedures, so one ConsultarProduto costs
                // three database calls in total.
                produto.HistoricosFinanceiros = ConsultarHistoricosFinanceirosProduto(pCodigoProduto);
                produto.TemplatesDocumentos = ConsultarTemplatesDocumentos(pCodigoProduto);
            }

            return produto;
        }

        /// <summary>
        /// Looks the product up by proposal number and fills only the base fields. Card rates, age
        /// limits, histories and templates are not loaded here.
        /// </summary>
        public Produto ConsultarProdutoProposta(int pNumeroProposta)
        {
            object[] parametros = new object[] { pNumeroProposta };
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_CONSULTAR_PROPOSTA, ref parametros);

            // When TemRegistros reports no rows, callers receive null rather than an empty
            // product.
            if (!resultado.TemRegistros())
            {
                return null;
            }

            DataRow linhaResultadoProduto = resultado.Tables[0].Rows[0];
            return PreencherDataSetProduto(linhaResultadoProduto);
        }

        /// <summary>
        /// Reads the description through an output parameter instead of a result set.
        /// </summary>
        public string ConsultarDescricaoProduto(int pCodigoProduto)
        {
            // The last slot is an 80-character blank string. The description is read back from
            // that slot after the call.
            object[] parametros = new object[] { pCodigoProduto, string.Empty.PadLeft(80, ' ') };
            AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_CONSULTAR_DESCRICAO, ref parametros);
            // The procedure's output overwrites the last array element through the ref parameter.
            // If nothing is written back, the blank placeholder is returned.
            return Convert.ToString(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Returns the product type codes linked to a promoter. Duplicates are kept in row order.
        /// </summary>
        public List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora)
        {
            // DateTime.Now is the second input, so the same promoter can yield different types
            // depending on when the call runs.
            object[] parametros = new object[] { pCodigoPromotora, DateTime.Now };
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_CONSULTAR_PROMOTORA, ref parametros);

            // Stays null when there are no rows, so callers must check for null rather than for an
            // empty list.
            List<int> listaTipos = null;
            if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
            {
                listaTipos = new List<int>();
                foreach (DataRow linha in resultado.Tables[0].Rows)
                {
                    listaTipos.Add(Convert.ToInt32(linha["PRTPPROD"]));
                }
            }

            return listaTipos;
        }

        /// <summary>
        /// Unlike ConsultarTipoProdutoPromotora, this always returns a list, empty when no rows
        /// come back. ConsultarProduto relies on this when it assigns the result directly.
        /// </summary>
        public List<ProdutoHistoricoFinanceiro> ConsultarHistoricosFinanceirosProduto(int pCodigoProduto)
        {
            object[] parametros = new object[] { pCodigoProduto };
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_HIST_FINANC_CONSULTAR, ref parametros);

            List<ProdutoHistoricoFinanceiro> produtoHistoricoFinanceiros = new List<ProdutoHistoricoFinanceiro>();
            if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow linhaHistoricoFinanceiros in resultado.Tables[0].Rows)
                {
                    produtoHistoricoFinanceiros.Add(new ProdutoHistoricoFinanceiro
                    {
                        HistoricoFinanceiro = Convert.ToInt32(linhaHistoricoFinanceiros["PHCODLIB"]),
                        TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(linhaHistoricoFinanceiros["PHTPPROP"])),
                    });
                }
            }

            return produtoHistoricoFinanceiros;
        }

        /// <summary>
        /// Builds one template link from a row and fills the display text beside each coded value.
        /// Because it is static, it can be reused on rows from other queries that may lack the
        /// product columns.
        /// </summary>
        public static ProdutoTemplateDocumento PreencherProdutoTemplateDocumentoComDataRow(DataRow dr, Dictionary<int, string> codNomeTemplate)
        {
            // The product columns are optional: without them the code becomes 0 and the name
            // becomes empty.
            int codProduto = dr.ExisteCampo("PRCODPROD") ? dr.FieldToInt("PRCODPROD") : 0;
            string descricaoProduto = dr.ExisteCampo("PRNOMEPROD") ? dr.FieldToString("PRNOMEPROD") : string.Empty;
            // These integer-to-enum casts do not validate the value, so an unknown code produces
            // an enum value with no named member.
            var tipoProposta = (TiposCartao.TipoProposta)dr.FieldToInt("PTTPPROP");
            int codTemplate = dr.FieldToInt("PTCODTEMPLATE");
            // D3 pads the code to at least three digits: code 7 named "Contrato" gives "007 -
            // Contrato", while 1234 stays "1234 - …". A code missing from codNomeTemplate throws
            // KeyNotFoundException.
            string descricaoTemplate = string.Format("{0:D3} - {1}", codTemplate, codNomeTemplate[codTemplate]);
            // Only an exact uppercase "S" means digital signature. Any other text, including "s",
            // counts as no.
            bool assinaturaDigital = dr.FieldToString("PTASSDIG").Equals("S");
            var tipoDocVinc = (TipoDocumento)dr.FieldToInt("PTTPDOC");
            string nomeDocGerado = dr.FieldToString("PTNOMEDOC");

            string descricaoTipoProposta = tipoProposta.ToDescription();
            string descricaoTipoDocVinc = tipoDocVinc.ToDescription();
            string descricaoAssinaturaDigital = assinaturaDigital ? "Sim" : "Não";

            var produtoTemplateDocumento = new ProdutoTemplateDocumento
            {
                CodProduto = codProduto,
                DescricaoProduto = descricaoProduto,
                TipoProposta = tipoProposta,
                DescricaoTipoProposta = descricaoTipoProposta,
                CodTemplate = codTemplate,
                DescricaoTemplate = descricaoTemplate,
                AssinaturaDigital = assinaturaDigital,
                DescricaoAssinaturaDigital = descricaoAssinaturaDigital,
                TipoDocVinculado = tipoDocVinc,
                DescricaoTipoDocVinculado = descricaoTipoDocVinc,
                NomeDocGerado = nomeDocGerado,
            };

            return produtoTemplateDocumento;
        }

        /// <summary>
        /// Returns an empty list, never null, when the product has no templates.
        /// </summary>
        public List<ProdutoTemplateDocumento> ConsultarTemplatesDocumentos(int pCodigoProduto)
        {
            object[] parametros = new object[] { pCodigoProduto };
            DataSet resultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_CONSULTAR, ref parametros);

            var produtoTemplateDocumentos = new List<ProdutoTemplateDocumento>();
            if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
            {
                // The name dictionary is built once per call and only when there are rows, which
                // avoids the template lookup for products without templates.
                Dictionary<int, string> codNomeTemplate = ObterDictionaryTemplates();

                foreach (DataRow linha in resultado.Tables[0].Rows)
                {
                    produtoTemplateDocumentos.Add(PreencherProdutoTemplateDocumentoComDataRow(linha, codNomeTemplate));
                }
            }

            return produtoTemplateDocumentos;
        }

        /// <summary>
        /// Maps template code to template name across all templates that BoTemplateDocumento
        /// returns.
        /// </summary>
        public static Dictionary<int, string> ObterDictionaryTemplates()
        {
            var codNomeTemplate = new Dictionary<int, string>();
            var boTemplateDocumento = new BoTemplateDocumento();
            foreach (TemplateDocumento template in boTemplateDocumento.ObterListaTemplatesDocumentos())
            {
                // Dictionary.Add throws ArgumentException if two templates share a code.
                codNomeTemplate.Add(template.Codigo, template.Nome);
            }

            return codNomeTemplate;
        }

        /// <summary>
        /// Inserts the product and all its child rows in one transaction and returns the new
        /// product code.
        /// </summary>
        public int IncluirProduto(Produto pProduto, int pCodUsuario)
        {
            // Order is positional and specific to the include procedure. It differs from
            // AlterarProduto's array: for example, CodigoModalidadeSegPrestamista and pCodUsuario
            // sit at other positions. Booleans go as "S"/"N", and ProdutoSeguro must not be null
            // because it is dereferenced.
            var valores = new object[] { 
                pProduto.NomeProduto,
                pProduto.IDExterno,
				TiposCartao.ConverterTipoProduto(pProduto.TipoProduto),
				pProduto.IdadeMinima,
				pProduto.IdadeMaxima,
				pProduto.ValorMinimoOperacao,
				pProduto.CodigoEsteira,
                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pProduto.TipoDeQuantidadeDeOperacoes),
                pProduto.QuantidadeDeContratos,
                TiposCartao.ConverterTipoCalculoSimulacao(pProduto.TipoCalculoSimulacao),
                TiposCartao.ConverterTipoIOC(pProduto.TipoIOC),
                pProduto.FinanciaIOC ? "S" : "N",
                pProduto.PrefixoOperacao,
                pProduto.MascaraOperacao,
                pProduto.CalcularDVOperacao ? "S" : "N",
                pProduto.CodigoModalidade,
                TiposCartao.ConverterTipoCalculoSaque(pProduto.TipoCalculoSaque),
                TiposCartao.ConverterTipoValidacaoIdade(pProduto.TipoValidacaoIdade),
                pProduto.HorarioCorte,
                pProduto.ValidaBancoDigital ? "S" : "N",
                TiposCartao.ConverterTipoValor(pProduto.TipoValorTC),
                pProduto.ValorTC,
                pProduto.IDCamposObrigatorios,
                pProduto.CodigoFormalizacao,
                TiposCartao.ConverterTipoValor(pProduto.TipoValorSeguro),
                pProduto.ValorRegraSeguro,
                pProduto.ValorMaximoSegurado,
                pProduto.PermiteIsentarSeguro ? "S" : "N",
                pProduto.ValorPremio,
                pProduto.ProdutoSeguro.ValorSeguro,
                pProduto.ProdutoSeguro.Recorrencia,
                pProduto.ProdutoSeguro.Abatimento,
                pProduto.ProdutoSeguro.PermiteIsentarSeguro,
                pCodUsuario,
                pProduto.QuantidadeParcelasSeguro,
                pProduto.IDDocumentosObrigatorios,
                Convert.ToInt32(TiposCartao.ConverterTipoCalculoConvenio(pProduto.TipoCalculoConvenio)),
                pProduto.CodigoConvenio,
                pProduto.QtdeDiasPagto,
                pProduto.CodigoModalidadeSegPrestamista,                
                pProduto.CodigoModalidadeSeguro,
                pProduto.TemplateCCB ?? String.Empty,
                0
            };

            // The transaction starts before the first write, so the main insert and every child
            // insert commit or roll back together.
            AcessoTabelasIXTEREN.dados.BeginTrans();
            try
            {
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_INCLUIR, ref valores);
                // The trailing 0 in the array is the output slot. After the call it holds the
                // generated product code, which keys every child row below.
                int codigoProduto = Convert.ToInt32(valores[valores.Length - 1]);
                if (pProduto.CartaoConsignado != null)
                {
					// The card procedure expects the rotating withdrawal limits before the
					// complementary ones, which is the reverse of the order read in
					// ConsultarProduto.
					valores = new object[] { codigoProduto,
                                             pProduto.CartaoConsignado.PorcentagemCompras,
										     pProduto.CartaoConsignado.PorcentagemSaqueComplementar,
                                             pProduto.CartaoConsignado.PorcentagemSaqueRotativo,
                                             pProduto.CartaoConsignado.ValorMinimoSaqueRotativo,
                                             pProduto.CartaoConsignado.ValorMaximoSaqueRotativo,
                                             pProduto.CartaoConsignado.ValorMinimoSaqueComplementar,
                                             pProduto.CartaoConsignado.ValorMaximoSaqueComplementar
					                       };
					
                    AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_CARTAO_INCLUIR, ref valores);
                }

                // Each helper deletes and reinserts using the same shared connection, so they run
                // inside this transaction. A failure in any of them reaches the catch below.
                IncluirProdutosIdadeCartao(codigoProduto, pProduto.LimitesIdadeCartao);
                IncluirProdutosIdadeSaque(codigoProduto, pProduto.LimitesIdadeSaque);
                IncluirProdutosHistoricosFinanceiros(codigoProduto, pProduto.HistoricosFinanceiros);
                IncluirProdutosTemplatesDocumentos(codigoProduto, pProduto.TemplatesDocumentos);
                // The code is returned only after Commit succeeds. If Commit throws, the catch
                // rolls back and no code is returned.
                AcessoTabelasIXTEREN.dados.Commit();
                return codigoProduto;
            }
            catch (Exception ex)
            {
                // Rolls back every write made by this call, then rethrows so the caller sees the
                // original exception.
                AcessoTabelasIXTEREN.dados.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Updates the product and replaces its child rows in one transaction. The product is
        /// identified by pProduto.CodigoProduto, which must already exist.
        /// </summary>
        public void AlterarProduto(Produto pProduto, int pCodUsuario)
        {
            var valores = new object[] { 
                pProduto.CodigoProduto,                  
                pProduto.NomeProduto,
                pProduto.IDExterno,
                TiposCartao.ConverterTipoProduto(pProduto.TipoProduto),
                pProduto.IdadeMinima,
                pProduto.IdadeMaxima,
                pProduto.ValorMinimoOperacao,
                pProduto.CodigoEsteira,
                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pProduto.TipoDeQuantidadeDeOperacoes),
                pProduto.QuantidadeDeContratos,
                TiposCartao.ConverterTipoCalculoSimulacao(pProduto.TipoCalculoSimulacao),
                TiposCartao.ConverterTipoIOC(pProduto.TipoIOC),
                pProduto.FinanciaIOC ? "S" : "N",
                pProduto.PrefixoOperacao,
                pProduto.MascaraOperacao,
                pProduto.CalcularDVOperacao ? "S" : "N",
                pProduto.CodigoModalidade,
                TiposCartao.ConverterTipoCalculoSaque(pProduto.TipoCalculoSaque),
                TiposCartao.ConverterTipoValidacaoIdade(pProduto.TipoValidacaoIdade),
                pProduto.HorarioCorte,
                pProduto.ValidaBancoDigital ? "S" : "N",
                TiposCartao.ConverterTipoValor(pProduto.TipoValorTC),
                pProduto.ValorTC, 
                pProduto.IDCamposObrigatorios,
                pProduto.CodigoFormalizacao,                
                TiposCartao.ConverterTipoValor(pProduto.TipoValorSeguro),
                pProduto.ValorRegraSeguro,  
                pProduto.ValorMaximoSegurado, 
                pProduto.CodigoModalidadeSegPrestamista,
                pProduto.PermiteIsentarSeguro ? "S" : "N", 
                pProduto.ValorPremio,
                pProduto.ProdutoSeguro.ValorSeguro,
                string.IsNullOrEmpty(pProduto.ProdutoSeguro.Recorrencia) ? string.Empty : pProduto.ProdutoSeguro.Recorrencia,
                string.IsNullOrEmpty(pProduto.ProdutoSeguro.Abatimento) ? string.Empty : pProduto.ProdutoSeguro.Abatimento, 
                pProduto.ProdutoSeguro.PermiteIsentarSeguro,
                pProduto.QuantidadeParcelasSeguro,
                pProduto.CodigoModalidadeSeguro,
                pCodUsuario,
                pProduto.IDDocumentosObrigatorios,
                Convert.ToInt32(TiposCartao.ConverterTipoCalculoConvenio(pProduto.TipoCalculoConvenio)),
                pProduto.CodigoConvenio,
                pProduto.QtdeDiasPagto,
                pProduto.TemplateCCB ?? String.Empty
            };

            AcessoTabelasIXTEREN.dados.BeginTrans();
            try
            {
                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_ALTERAR, ref valores);
                // When CartaoConsignado is null, the existing card row is neither changed nor
                // removed.
                if (pProduto.CartaoConsignado != null)
                {
                    valores = new object[] { 
										 pProduto.CodigoProduto, 
										 pProduto.CartaoConsignado.PorcentagemCompras,
										 pProduto.CartaoConsignado.PorcentagemSaqueComplementar,
                                         pProduto.CartaoConsignado.PorcentagemSaqueRotativo,
                                         pProduto.CartaoConsignado.ValorMinimoSaqueRotativo,
                                         pProduto.CartaoConsignado.ValorMaximoSaqueRotativo,
                                         pProduto.CartaoConsignado.ValorMinimoSaqueComplementar, 
                                         pProduto.CartaoConsignado.ValorMaximoSaqueComplementar
					};
                    AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_CARTAO_ALTERAR, ref valores);
                }

                // Each list fully replaces what is stored: an empty or null list deletes all of
                // that product's rows of that kind, apart from templates, whose list must not be
                // null.
                IncluirProdutosIdadeCartao(pProduto.CodigoProduto, pProduto.LimitesIdadeCartao);
                IncluirProdutosIdadeSaque(pProduto.CodigoProduto, pProduto.LimitesIdadeSaque);
                IncluirProdutosHistoricosFinanceiros(pProduto.CodigoProduto, pProduto.HistoricosFinanceiros);
                IncluirProdutosTemplatesDocumentos(pProduto.CodigoProduto, pProduto.TemplatesDocumentos);
                AcessoTabelasIXTEREN.dados.Commit();
            }
            catch (Exception ex)
            {
                AcessoTabelasIXTEREN.dados.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of products matching the filters, or null when the page is empty. The
        /// "N" flag asks the procedure for rows rather than a count.
        /// </summary>
        public Produtos ConsultarProduto_ListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira, int pStartRow, int pMaxRows)
        {
            Produtos retorno = null;
            // The trailing 0 is the output slot that ConsultarProduto_QtdListaPaginada reads. Here
            // only the result set is used.
            var valores = new object[] { pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira, "N", pStartRow, pMaxRows, 0 };
            DataSet result = AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_LISTA_PAGINADA, ref valores);
            if (result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
            {
                retorno = new Produtos();
                foreach (DataRow dr in result.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetProduto(dr));
                }
            }
            return retorno;
        }

        /// <summary>
        /// Uses the same paged procedure with the "S" flag and zero paging bounds, then reads the
        /// total count from the last array slot instead of from a result set.
        /// </summary>
        public int ConsultarProduto_QtdListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira)
        {
            var valores = new object[] { pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_LISTA_PAGINADA, ref valores);
            return Convert.ToInt32(valores[valores.Length - 1]);
        }

        /// <summary>
        /// Maps one base product row. Almost every column is read by name with Convert, so each
        /// must exist and hold no DBNull, except for the nullable and optional columns handled
        /// below.
        /// </summary>
        private Produto PreencherDataSetProduto(DataRow dr)
        {
            Produto prod = new Produto();
            // PRCODPROD may be absent. In that case CodigoProduto is left as Produto sets it.
            if (dr.Table.Columns.Contains("PRCODPROD"))
            {
                prod.CodigoProduto = Convert.ToInt32(dr["PRCODPROD"]);
            }
            prod.NomeProduto = Convert.ToString(dr["PRNOMEPROD"]);
            prod.IDExterno = Convert.ToString(dr["PRIDEXT"]);
            prod.TipoProduto = TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"]));
            prod.HorarioCorte = Convert.ToString(dr["PRHRCORTE"]);
            prod.IdadeMinima = Convert.ToInt32(dr["PRIDADEMIN"]);
            prod.IdadeMaxima = Convert.ToInt32(dr["PRIDADEMAX"]);
            prod.ValorMinimoOperacao = Convert.ToDouble(dr["PRVLROPERMIN"]);
            prod.CodigoModalidade = Convert.ToInt32(dr["PRCODMD"]);
            prod.CodigoEsteira = Convert.ToInt32(dr["PRCODEST"]);
            prod.NomeEsteira = Convert.ToString(dr["EMNOMEEST"]);
            prod.QuantidadeDeContratos = Convert.ToInt32(dr["PRQTDOPER"]);
            prod.TipoDeQuantidadeDeOperacoes = TiposCartao.ConverterTipoQuantidadeDeOperacoes(Convert.ToInt32(dr["PRTPQTDOPER"]));
            prod.TipoCalculoSimulacao = TiposCartao.ConverterTipoCalculoSimulacao(Convert.ToString(dr["PRTPCALCSIMU"]));
            prod.TipoIOC = TiposCartao.ConverterTipoIOC(Convert.ToInt32(dr["PRTPIOC"]));
            // Flags are true only for an exact "S". Any other value, including null or lowercase,
            // gives false.
            prod.FinanciaIOC = Convert.ToString(dr["PRFINIOC"]) == "S";
            prod.PrefixoOperacao = Convert.ToString(dr["PRPREFIXOPER"]);
            prod.MascaraOperacao = Convert.ToString(dr["PRPICTOPER"]);
            prod.CalcularDVOperacao = Convert.ToString(dr["PRCALCDVOPER"]) == "S";
            prod.TipoCalculoSaque = TiposCartao.ConverterTipoCalculoSaque(Convert.ToString(dr["PRTPCALCSAQ"]));
            prod.TipoValidacaoIdade = TiposCartao.ConverterTipoValidacaoIdade(Convert.ToString(dr["PRTPIDADE"]));            
            prod.ValidaBancoDigital = Convert.ToString(dr["PRVALBCODIG"]) == "S";
            prod.TipoValorTC = TiposCartao.ConverterTipoValor(Convert.ToString(dr["PRTPVLRTC"]));
            prod.ValorTC = Convert.ToDouble(dr["PRVLRTC"]);
            prod.TipoValorSeguro = TiposCartao.ConverterTipoValor(Convert.ToString(dr["PRTPVLRSEG"]));
            prod.ValorRegraSeguro = Convert.ToDouble(dr["PRVLRSEG"]);
            prod.ValorMaximoSegurado = Convert.ToDouble(dr["PRVLRLIMSEG"]);
            prod.IDCamposObrigatorios = Convert.ToInt32(dr["PRIDCMPOBRIG"]);
            prod.IDDocumentosObrigatorios = Convert.ToInt32(dr["PRIDDOCOBRIG"]);
            prod.CodigoFormalizacao = Convert.ToInt32(dr["PRIDFORM"]);
            prod.PermiteIsentarSeguro = Convert.ToString(dr["PRISENTASEG"]) == "S";
            prod.ValorPremio = Convert.ToDouble(dr["PRVLRPREMIO"]);
            prod.QuantidadeParcelasSeguro = Convert.ToInt32(dr["PRSEGUROQTDPARC"]);
            // Writes into prod.ProdutoSeguro directly, so Produto must create that object itself.
            prod.ProdutoSeguro.ValorSeguro = Convert.ToDouble(dr["PRSEGUROVALOR"]);
            // Normalises to two values: anything other than "C" becomes "S", and anything other
            // than "A" becomes "M", so an unexpected or empty value never reaches the object.
            prod.ProdutoSeguro.Abatimento = Convert.ToString(dr["PRSEGUROABATIMENTO"]) == "C" ? "C" : "S";
            prod.ProdutoSeguro.Recorrencia = Convert.ToString(dr["PRSEGURORECORRENCIA"]) == "A" ? "A" : "M";
            // Convert.ToBoolean needs a bit or boolean column, or the strings "True"/"False". A
            // DBNull or an "S"/"N" value here throws.
            prod.ProdutoSeguro.PermiteIsentarSeguro = Convert.ToBoolean(dr["PRSEGUROISENTA"]);
            prod.CodigoModalidadeSeguro = Convert.ToInt32(dr["PRCODMDSEG"]);
            prod.CodigoModalidadeSegPrestamista = Convert.ToInt32(dr["PRCODMDSEGPREST"]);
            prod.CodigoConvenio = Convert.ToString(dr["PRCODCONV"]);
            // Only this column and PRTIPOCALCULOCONVENIO tolerate DBNull, falling back to 0 days
            // and TipoCalculoConvenio.Padrao. The column itself must still exist, or the indexer
            // throws.
            prod.QtdeDiasPagto = dr["PRDIASPAGTO"] == null || dr["PRDIASPAGTO"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PRDIASPAGTO"]);
            prod.TipoCalculoConvenio = dr["PRTIPOCALCULOCONVENIO"] == null || dr["PRTIPOCALCULOCONVENIO"] == DBNull.Value ? TiposCartao.TipoCalculoConvenio.Padrao : TiposCartao.ConverterTipoCalculoConvenio(Convert.ToString(dr["PRTIPOCALCULOCONVENIO"]));
            // PRTEMPLATECCB is optional in the row. When absent, TemplateCCB keeps whatever
            // Produto sets.
            if (dr.ExisteCampo("PRTEMPLATECCB"))
            {
                prod.TemplateCCB = Convert.ToString(dr["PRTEMPLATECCB"]);
            }
            
            return prod;
        }
 
        /// <summary>
        /// Replaces the card age limits for a product. The delete always runs first, so an empty or
        /// null list leaves the product with no card age rows.
        /// </summary>
        private void IncluirProdutosIdadeCartao(int pCodigoProduto, List<ProdutoIdade> pProdutoIdadeCartao)
        {
            object[] valores = new object[] { pCodigoProduto };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_IDADE_EXCLUIR, ref valores);

            if (pProdutoIdadeCartao == null || pProdutoIdadeCartao.Count == 0)
                return;

            foreach (ProdutoIdade produtoIdade in pProdutoIdadeCartao)
            {
                valores = new object[] { 
					    pCodigoProduto,  
					    produtoIdade.IdadeMaxima, 
						produtoIdade.FatorRMC,
                        produtoIdade.ValorMaximoOperacao
					};

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_IDADE_CARTAO_INCLUIR, ref valores);
            }
        }

        /// <summary>
        /// Same delete-then-insert pattern for withdrawal age limits. These rows carry no FatorRMC.
        /// </summary>
        private void IncluirProdutosIdadeSaque(int pCodigoProduto, List<ProdutoIdade> pProdutoIdadeSaque)
        {
            object[] valores = new object[] { pCodigoProduto };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_IDADE_SAQUE_EXCLUIR, ref valores);

            if (pProdutoIdadeSaque == null || pProdutoIdadeSaque.Count == 0)
                return;

            foreach (ProdutoIdade prodIdade in pProdutoIdadeSaque)
            {
                valores = new object[] { 
					    pCodigoProduto, 
						prodIdade.IdadeMaxima, 
                        prodIdade.ValorMaximoOperacao
					};

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_IDADE_SAQUE_INCLUIR, ref valores);
            }
        }

        /// <summary>
        /// Replaces financial histories. TipoProposta goes to the database as ToIndex(), and it is
        /// read back through ConverterTipoProposta in ConsultarHistoricosFinanceirosProduto.
        /// </summary>
        private void IncluirProdutosHistoricosFinanceiros(int pCodigoProduto, List<ProdutoHistoricoFinanceiro> pProdutoHistoricoFinanceiro)
        {
            object[] valores = new object[] { pCodigoProduto };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_HIST_FINANC_EXCLUIR, ref valores);

            if (pProdutoHistoricoFinanceiro == null || pProdutoHistoricoFinanceiro.Count == 0)
                return;

            foreach (ProdutoHistoricoFinanceiro prodHistFinanceiro in pProdutoHistoricoFinanceiro)
            {
                valores = new object[] { 
					    pCodigoProduto, 
                        prodHistFinanceiro.TipoProposta.ToIndex(),
                        prodHistFinanceiro.HistoricoFinanceiro
					};

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_HIST_FINANC_INCLUIR, ref valores);
            }
        }

        /// <summary>
        /// Replaces document templates. Unlike the other helpers, a null list is not checked: the
        /// foreach throws NullReferenceException after the delete, which the calling method turns
        /// into a rollback.
        /// </summary>
        private void IncluirProdutosTemplatesDocumentos(int pCodigoProduto, List<ProdutoTemplateDocumento> pProdutoTemplatesDocumentos)
        {
            var valores = new object[] { pCodigoProduto };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_EXCLUIR, ref valores);

            foreach (ProdutoTemplateDocumento prodTemplDocumento in pProdutoTemplatesDocumentos)
            {
                // TipoProposta and TipoDocVinculado are passed as enum values, not converted to
                // integers as the financial history helper does.
                valores = new object[] { 
                    pCodigoProduto, 
                    prodTemplDocumento.CodTemplate,
                    prodTemplDocumento.TipoProposta,
                    prodTemplDocumento.AssinaturaDigital ? "S" : "N",
                    prodTemplDocumento.TipoDocVinculado,
                    prodTemplDocumento.NomeDocGerado
                    };

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PRODUTOS_TEMPLATES_DOCUMENTOS_INCLUIR, ref valores);
            }
        }

        /// <summary>
        /// Returns the raw DataSet from the CSV procedure without mapping, filtered by the login
        /// passed as its only input.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            var valores = new object[] { pLoginUsuario };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PRODUTOS_DATASET_CSV, ref valores);
        }
    }
}
