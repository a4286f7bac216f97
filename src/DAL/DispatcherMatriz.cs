#region Comentario

// {[VERSION]=[4.0.0.0]}
// {[CONTENT]=[CARTÃO]}
// {[NOMECLASSE]=[DispatcherMatriz]}
// {[DESCRICAO]=[DispatcherMatriz]}
// {[OPERACAO]=[DAL]}
// {[TABELAS]=[MATRIZ]}

#endregion

using System;
using System.Data;
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util;
using TiposAcesso = IXTEREN.Acesso.DML.TiposAcesso;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data-access class for Matriz records, built the same way as the store class. Arguments go
    /// into a positional Object[] for AcessoTabelasIXTEREN, rows are mapped by
    /// PreencherDataSetMatriz, and scalar results are read from the array's last slot after the
    /// call. Single-record lookups return the first row or null. List lookups return a filled
    /// Matrizes or null, never an empty one. Bank account columns are copied only when they are not
    /// DBNull.
    /// </summary>
    internal class DispatcherMatriz : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherMatriz
    {
        #region Stored Procedures

        // ReSharper disable InconsistentNaming
        private const String PROC_MATRIZ_CONSULTA_CODIGO           = "IXTEREN_SP_MATRIZCONSULTA_CODIGO_V1";
        private const String PROC_MATRIZ_CONSULTA_DESCRICAO        = "IXTEREN_SP_MATRIZCONSULTA_DESCRICAO";
        private const String PROC_MATRIZ_CONSULTA_CNPJ             = "IXTEREN_SP_MATRIZCONSULTA_CNPJ";
        private const String PROC_MATRIZ_CONSULTA_USUARIO          = "IXTEREN_SP_MATRIZCONSULTA_USUARIO_V1";
        private const String PROC_MATRIZ_CONSULTA_OPERADOR         = "IXTEREN_SP_MATRIZCONSULTA_OPERADOR";
        private const String PROC_MATRIZ_CONSULTA_PROMOTORA        = "IXTEREN_SP_MATRIZCONSULTA_PROMOTORA";
        private const String PROC_MATRIZ_INCLUIR                   = "IXTEREN_SP_MATRIZINCLUIR_V1";
        private const String PROC_MATRIZ_ALTERAR                   = "IXTEREN_SP_MATRIZALTERAR_V2";
        private const String PROC_MATRIZ_ALTERARSTATUS             = "IXTEREN_SP_MATRIZ_ALTERARSTATUS";
        /// <summary>
        /// Shared by ConsultarMatriz_ListaPaginada and ConsultarMatriz_QtdListaPaginada; the "N" or
        /// "S" flag in their arrays selects rows or a count.
        /// </summary>
        private const String PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO = "IXTEREN_SP_MATRIZCONSULTA_PAG_USUARIO_V2";
        private const String PROC_MATRIZ_DATASET_CSV               = "IXTEREN_SP_MATRIZ_DATASET_CSV_V1";
        /// <summary>
        /// Used by ConsultarMatriz_PorUsuario, which sends the converted user type before the user
        /// code.
        /// </summary>
        private const String PROC_MATRIZ_CONSULTA_ORIGEM_USUARIO   = "IXTEREN_SP_MATRIZCONSULTA_USUARIO_TPORIGEM_V1";
        // ReSharper restore InconsistentNaming

        #endregion


        #region Construtores

        /// <summary>
        /// Construtor.
        /// </summary>
        public DispatcherMatriz()
        {
        }

        #endregion

        #region  IDispatcherMatriz

        /// <summary>
        /// Realiza a consulta da Matriz pelo código, ou seja, identificador da tabela.
        /// </summary>
        /// <param name="pCodigoMatriz">Código da matriz</param>
        public Matriz ConsultarMatriz_Codigo(Int32 pCodigoMatriz)
        {
            Matriz       matriz   = null;
            Object[]     camposBD = { pCodigoMatriz };
            DataSet      dsMatriz = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_CODIGO, ref camposBD);
            // Returns null when there is no table or no row; only the first row is mapped even if
            // more come back.
            if (dsMatriz.Tables.Count > 0 && dsMatriz.Tables[0].Rows.Count > 0)
            {
                matriz = PreencherDataSetMatriz(dsMatriz.Tables[0].Rows[0]);
            }

            return matriz;
        }

        /// <summary>
        /// Retorna a descrição da matriz de acordo com o código passado como parâmetro
        /// </summary>
        /// <param name="pCodigoMatriz">Código da matriz</param>
        public String ConsultarDescricaoMatriz(Int32 pCodigoMatriz)
        {
            String matriz = String.Empty;

            // The second slot is an output placeholder that holds 80 blanks going in; the
            // description is read from it after the call.
            Object[] camposBD = { pCodigoMatriz, String.Empty.PadLeft(80, ' ') };

            // The DataSet result is ignored; only the array passed by ref is used.
            AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_DESCRICAO, ref camposBD);
            // If the call leaves the slot as it was, the 80 blanks are returned; a DBNull becomes
            // an empty string.
            matriz = Convert.ToString(camposBD[camposBD.Length - 1]);

            return matriz;
        }

        /// <summary>
        /// Consulta a matriz vinculada ao operador.
        /// </summary>
        /// <param name="pCodigoOperador">Código do operador</param>
        /// <returns></returns>
        public Matriz ConsultarMatriz_Operador(Int32 pCodigoOperador)
        {
            Matriz       matriz    = null;
            Object[]     camposBD  = { pCodigoOperador };
            // The operator lookup yields a single Matriz: the first row is mapped and any others
            // are dropped, with null when none come back.
            DataSet      dsMatriz = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_OPERADOR, ref camposBD);
            if (dsMatriz.Tables.Count > 0 && dsMatriz.Tables[0].Rows.Count > 0)
            {
                matriz = PreencherDataSetMatriz(dsMatriz.Tables[0].Rows[0]);
            }

            return matriz;
        }

        /// <summary>
        /// Consulta a matriz vinculada à promotora.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da promotora</param>
        /// <returns></returns>
        public Matriz ConsultarMatriz_Promotora(Int32 pCodigoPromotora)
        {
            Matriz       matriz    = null;
            Object[]     camposBD  = { pCodigoPromotora };
            // Same single-record contract as the operator lookup, keyed by promotora code.
            DataSet      dsMatriz = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_PROMOTORA, ref camposBD);
            if (dsMatriz.Tables.Count > 0 && dsMatriz.Tables[0].Rows.Count > 0)
            {
                matriz = PreencherDataSetMatriz(dsMatriz.Tables[0].Rows[0]);
            }

            return matriz;
        }

        /// <summary>
        /// Realiza a consulta da Matriz(s) pelo código do CNPJ;
        /// </summary>
        /// <param name="pCNPJ">Nº CNPJ da matriz</param>
        /// <returns></returns>
        public Matrizes ConsultarMatriz_CNPJ(String pCNPJ)
        {
            Matrizes       matrizes  = null;
            Object[]     camposBD  = { pCNPJ };
            DataSet      dsMatrizes = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_CNPJ, ref camposBD);
            if (dsMatrizes.Tables.Count > 0 && dsMatrizes.Tables[0].Rows.Count > 0)
            {
                matrizes = new Matrizes();
                // One CNPJ may match several matrizes; each row becomes one entry, in the order
                // returned.
                foreach (DataRow row in dsMatrizes.Tables[0].Rows)
                {
                    matrizes.Add(PreencherDataSetMatriz(row));
                }
            }

            return matrizes;
        }

        /// <summary>
        /// Consulta se usuário tem acesso a determinada(s) matriz(es) que receberá acesso
        /// caso operador seja uma matriz, ou também, caso operador seja de uma loja específica.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário</param>
        /// <param name="pSituacao">Situação da matriz</param>
        /// <returns></returns>
        public Matrizes ConsultarMatriz_Usuario(String pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Matrizes       matrizes   = null;
            // Login comes first, then the situation after conversion by
            // TiposCartao.ConverterTipoSituacao.
            Object[]     camposBD   = { pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            DataSet      dsMatrizes = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_USUARIO, ref camposBD);
            if (dsMatrizes.Tables.Count > 0 && dsMatrizes.Tables[0].Rows.Count > 0)
            {
                matrizes = new Matrizes();
                foreach (DataRow row in dsMatrizes.Tables[0].Rows)
                {
                    matrizes.Add(PreencherDataSetMatriz(row));
                }
            }

            return matrizes;

        }

        /// <summary>
        /// Consulta por código da origem (usuário) e tipo de origem (operador, promotor e etc)
        /// </summary>
        /// <param name="pCodUsuario">Código da origem</param>
        /// <param name="pTipoUsuario">Tipo de usuário</param>
        /// <returns></returns>
        public Matrizes ConsultarMatriz_PorUsuario(String pCodUsuario, TiposAcesso.TipoUsuario pTipoUsuario)
        {
            Matrizes       matrizes   = null;
            // The user type goes first, converted by TiposAcesso.ConverterTipoUsuario, then
            // pCodUsuario. This is the reverse of the method's parameter order, and swapping them
            // would send each value to the wrong procedure parameter.
            Object[]     camposBD   = { TiposAcesso.ConverterTipoUsuario(pTipoUsuario), pCodUsuario};

            DataSet      dsMatrizes = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_ORIGEM_USUARIO, ref camposBD);
            if (dsMatrizes.Tables.Count > 0 && dsMatrizes.Tables[0].Rows.Count > 0)
            {
                matrizes = new Matrizes();
                foreach (DataRow row in dsMatrizes.Tables[0].Rows)
                {
                    matrizes.Add(PreencherDataSetMatriz(row));
                }
            }

            return matrizes;
        }

        /// <summary>
        /// Realiza a inclusão da Matriz e retorna o codigo da matriz caso realizado com sucesso.
        /// </summary>
        /// <param name="pMatr">Objeto de matriz</param>
        /// <returns></returns>
        public Int32 IncluirMatriz(Matriz pMatr)
        {
            // Bound by position to the insert procedure, and no Codigo is sent. TipoConta is sent
            // as its underlying integer, which PreencherDataSetMatriz casts back when it reads
            // MATPCONTA. EnderecoComercial, both telefones, DadosCadastro and Conta must be
            // non-null. The trailing 0 is the slot from which the new code is read.
            Object[] dados = { pMatr.NomeMatriz,
                                 pMatr.CNPJ,

                                 pMatr.EnderecoComercial.CEP,
                                 pMatr.EnderecoComercial.Logradouro,
                                 pMatr.EnderecoComercial.Numero,
                                 pMatr.EnderecoComercial.Complemento,
                                 pMatr.EnderecoComercial.Bairro,
                                 pMatr.EnderecoComercial.Cidade,
                                 pMatr.EnderecoComercial.UF,

                                 pMatr.TelefoneComercial.DDD,
                                 pMatr.TelefoneComercial.NumeroTelefone,

                                 pMatr.TelefoneCelular.DDD,
                                 pMatr.TelefoneCelular.NumeroTelefone,

                                 pMatr.Email,

                                 (pMatr.SeparaProdutosPorLoja ? "S" : "N"),
                                 pMatr.DadosCadastro.UsuarioInclusao,
                                 (Int32)pMatr.Conta.TipoConta,
                                 pMatr.Conta.Banco,
                                 pMatr.Conta.Agencia,
                                 pMatr.Conta.ContaCorrente,
                                 pMatr.Conta.DVContaCorrente,
                                 0
                             };


            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MATRIZ_INCLUIR, ref dados);

            // The new matriz code is taken from the last slot; a DBNull there makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(dados[dados.Length - 1]);
        }

        /// <summary>
        /// Grava alterações nas Matrizes pelo código da matriz
        /// </summary>
        /// <param name="pMatr">Objeto da matriz</param>
        public void AlterarMatriz(Matriz pMatr)
        {
            // Same order as the insert, with Codigo added at the front, UsuarioAlteracao in place
            // of UsuarioInclusao and no trailing output slot. Unlike the store update, CNPJ is
            // sent and can change. PossuiCampanhas and Ativo are not part of this array.
            Object[] dados = {
                                 pMatr.Codigo,
                                 pMatr.NomeMatriz,
                                 pMatr.CNPJ,

                                 pMatr.EnderecoComercial.CEP,
                                 pMatr.EnderecoComercial.Logradouro,
                                 pMatr.EnderecoComercial.Numero,
                                 pMatr.EnderecoComercial.Complemento,
                                 pMatr.EnderecoComercial.Bairro,
                                 pMatr.EnderecoComercial.Cidade,
                                 pMatr.EnderecoComercial.UF,

                                 pMatr.TelefoneComercial.DDD,
                                 pMatr.TelefoneComercial.NumeroTelefone,

                                 pMatr.TelefoneCelular.DDD,
                                 pMatr.TelefoneCelular.NumeroTelefone,

                                 pMatr.Email,

                                 (pMatr.SeparaProdutosPorLoja ? "S" : "N"),
                                 pMatr.DadosCadastro.UsuarioAlteracao,
                                 (int)pMatr.Conta.TipoConta,
                                 pMatr.Conta.Banco,
                                 pMatr.Conta.Agencia,
                                 pMatr.Conta.ContaCorrente,
                                 pMatr.Conta.DVContaCorrente
                             };


            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MATRIZ_ALTERAR, ref dados);
        }

        /// <summary>
        /// Altera status da matriz
        /// </summary>
        /// <param name="pCodigoMatriz">Código da matriz</param>
        /// <param name="pStatus">Status da matriz</param>
        public void AlterarStatus(Int32 pCodigoMatriz, TiposCartao.TipoSituacao pStatus)
        {
            // Uses the same status conversion as the situation filter in ConsultarMatriz_Usuario,
            // so written and filtered values agree.
            Object[] dados = {
                                 pCodigoMatriz,
                                 TiposCartao.ConverterTipoSituacao(pStatus)
                             };

           AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MATRIZ_ALTERARSTATUS, ref dados);
        }

        /// <summary>
        /// Consulta que um usuário tem acesso limitado a visualizar e tem total acesso a alterar/incluir uma matriz
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário</param>
        /// <param name="pCodigo">Código da matriz</param>
        /// <param name="pFiltroNome">Filtro de descrição da matriz</param>
        /// <param name="pFiltroCidade">Filtro de cidade da matriz</param>
        /// <param name="pStartRow">Linha inicial da página</param>
        /// <param name="pMaxRows">Qtd de linhas da página</param>
        /// <returns></returns>
        public Matrizes ConsultarMatriz_ListaPaginada(String pLoginUsuario, Int32 pCodigo, String pFiltroNome, String pFiltroCidade, Int32 pStartRow, Int32 pMaxRows)
        {
            Matrizes       retMatriz = null;
            // Layout: four filters, flag "N" for rows, start row, max rows, and a trailing 0 that
            // this method never reads.
            Object[]     camposBD  = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, "N", pStartRow, pMaxRows, 0 };
            DataSet      dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO, ref camposBD);
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                retMatriz = new Matrizes();
                foreach (DataRow row in dsRetorno.Tables[0].Rows)
                {
                    retMatriz.Add(PreencherDataSetMatriz(row));
                }
            }

            return retMatriz;
        }

        /// <summary>
        /// Retorna a quantidade de linhas da consulta:Consultar Matriz que um usuário tem acesso limitado a visualizar e tem total acesso a alterar/incluir uma matriz
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário</param>
        /// <param name="pCodigo">Código da matriz</param>
        /// <param name="pFiltroNome">Filtro de descrição da matriz</param>
        /// <param name="pFiltroCidade">Filtro de cidade da matriz</param>
        /// <returns></returns>
        public Int32 ConsultarMatriz_QtdListaPaginada(String pLoginUsuario, Int32 pCodigo, String pFiltroNome, String pFiltroCidade)
        {
            // Same four filters with flag "S" and zeros for the paging values; the count is read
            // from the last slot. Keep the filter values identical to the page call so the total
            // matches.
            Object[]  camposBD        = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO, ref camposBD);

            // If the procedure leaves 12 in that slot, 12 is returned; a DBNull there makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(camposBD[camposBD.Length - 1]);
        }
        
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Preenche o objeto Matriz com os valores da tabela Matriz
        /// </summary>
        /// <param name="dr">Row do DataTable com os dados da matriz</param>
        /// <returns></returns>
        private Matriz PreencherDataSetMatriz(DataRow dr)
        {
            // Maps one row by column name. Every procedure routed through here must return all the
            // MA columns read below, or the DataRow indexer throws ArgumentException. Codigo is
            // passed through Caracter.StrZ with 6.
            Matriz dsMatriz = new Matriz
                              {
                                  Codigo      = Caracter.StrZ(Convert.ToString(dr["MACODMAT"]), 6),
                                  NomeMatriz  = Convert.ToString(dr["MANOMEMAT"]),
                                  CNPJ        = Convert.ToString(dr["MACNPJ"])
                              };
            
            // The sub-objects are assigned member by member, so they must already exist on a new
            // Matriz.
            dsMatriz.EnderecoComercial.CEP         = Convert.ToString(dr["MACEPCOM"]);
            dsMatriz.EnderecoComercial.Logradouro  = Convert.ToString(dr["MAENDCOM"]);
            dsMatriz.EnderecoComercial.Numero      = Convert.ToString(dr["MANRENDCOM"]);
            dsMatriz.EnderecoComercial.Complemento = Convert.ToString(dr["MACMPLTOCOM"]);
            dsMatriz.EnderecoComercial.Bairro      = Convert.ToString(dr["MABAICOM"]);
            dsMatriz.EnderecoComercial.Cidade      = Convert.ToString(dr["MACIDCOM"]);
            dsMatriz.EnderecoComercial.UF          = Convert.ToString(dr["MAUFCOM"]);

            dsMatriz.TelefoneComercial.DDD            = Convert.ToString(dr["MADDDCOM"]);
            dsMatriz.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["MAFONECOM"]);

            dsMatriz.TelefoneCelular.DDD            = Convert.ToString(dr["MADDDCEL"]);
            dsMatriz.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["MAFONECEL"]);

            dsMatriz.Email = Convert.ToString(dr["MAEMAIL"]);

            // Flags are true only when the text equals Constantes.CondicaoSim; any other value,
            // including the empty string that DBNull becomes, gives false.
            dsMatriz.SeparaProdutosPorLoja = (Convert.ToString(dr["MAPRODLOJA"]) == Constantes.CondicaoSim);
            dsMatriz.PossuiCampanhas       = (Convert.ToString(dr["MACAMPANHAS"]) == Constantes.CondicaoSim);
            dsMatriz.Ativo                 = (Convert.ToString(dr["MAATIVO"]) == Constantes.CondicaoSim);

            // Convert.ToDateTime throws on DBNull, so every row must carry both dates.
            dsMatriz.DadosCadastro.DataDeCadastro  = Convert.ToDateTime(dr["MADTCAD"]);
            dsMatriz.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["MAUSUCAD"]);
            dsMatriz.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["MADTALT"]);
            dsMatriz.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["MAUSUALT"]);

            // DBNull leaves TipoConta at its initial value. An empty string maps to NaoInformado.
            // Any other text is parsed as an integer and cast to the enum, so "2" becomes value 2,
            // while non-numeric text makes Convert.ToInt32 throw FormatException.
            if (dr["MATPCONTA"] != null && dr["MATPCONTA"] != DBNull.Value)
            {
                if (dr["MATPCONTA"].ToString() == String.Empty)
                {
                    dsMatriz.Conta.TipoConta = Util.DML.TipoContaBancaria.NaoInformado;
                }
                else
                {
                    // The cast does not check that the number is a defined TipoContaBancaria
                    // member; an undefined number still becomes that enum value.
                    dsMatriz.Conta.TipoConta = (Util.DML.TipoContaBancaria) Convert.ToInt32(dr["MATPCONTA"]);
                }
            }
            // Each account column is copied only when present; a DBNull leaves the matching Conta
            // member at its initial value instead of turning it into an empty string.
            if (dr["MABANCOCC"] != DBNull.Value)
            {
                dsMatriz.Conta.Banco = Convert.ToString(dr["MABANCOCC"]);
            }
            if (dr["MAAGENCIACC"] != DBNull.Value)
            {
                dsMatriz.Conta.Agencia = Convert.ToString(dr["MAAGENCIACC"]);
            }
            if (dr["MACONTACC"] != DBNull.Value)
            {
                dsMatriz.Conta.ContaCorrente = Convert.ToString(dr["MACONTACC"]);
            }
            if (dr["MADVCONTACC"] != DBNull.Value)
            {
                dsMatriz.Conta.DVContaCorrente = Convert.ToString(dr["MADVCONTACC"]);
            }

            return dsMatriz;
        }

        #endregion

        /// <summary>
        /// Returns the CSV procedure's DataSet as received, for IExtrairDadosCSV, without mapping
        /// or empty-result checks.
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            Object[] camposBD = { pLoginUsuario };

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_MATRIZ_DATASET_CSV, ref camposBD);
        }
    }
}
