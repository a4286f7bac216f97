/*
 * Reads and writes document templates through stored procedures, mapping rows with the columns
 * TDCODTEMPLATE, TDNOME and TDCONTEUDO into TemplateDocumento objects. The paginated procedure
 * serves both pages and totals, chosen by an "N" or "S" flag. Inserts and counts return their
 * number through the last element of the parameter array, which the data layer writes back.
 * Product associations reuse mapping helpers from DispatcherProdutos.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace IXTEREN.Cartao.DAL
{
    public class DispatcherTemplatesDocumentos : DispatcherBaseJD
    {
        private const string PROC_TEMPLATES_LISTA = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_V1";
        private const string PROC_TEMPLATES_LISTA_PAGINADA = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_PAGINADA_V1";
        private const string PROC_TEMPLATES_INCLUIR = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_INCLUIR_V1";
        private const string PROC_TEMPLATES_CONSULTAR = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_CONSULTAR_V1";
        private const string PROC_TEMPLATES_ALTERAR = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_ALTERAR_V1";
        private const string PROC_TEMPLATES_CONSULTAR_PRODUTOS = "IXTEREN_SP_TEMPLATES_DOCUMENTOS_CONSULTAR_PRODUTOS_V1";

        /// <summary>
        /// Returns an empty list when the procedure gives no rows; it reads ds.Tables[0] directly,
        /// so at least one table must come back.
        /// </summary>
        public List<TemplateDocumento> ObterListaTemplatesDocumentos()
        {
            List<TemplateDocumento> templates = new List<TemplateDocumento>();
            object[] parametros = new object[0];
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_TEMPLATES_LISTA, ref parametros);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TemplateDocumento corpoTemplate = new TemplateDocumento();
                corpoTemplate.Codigo = row.FieldToInt("TDCODTEMPLATE");
                corpoTemplate.Nome = row.FieldToString("TDNOME");
                corpoTemplate.ConteudoHtml = row.FieldToString("TDCONTEUDO");
                templates.Add(corpoTemplate);
            }

            return templates;
        }

        public List<TemplateDocumento> ConsultarTemplate_ListaPaginada(int pCodigo, string pNome, int pStartRow, int pMaxRows)
        {
            List<TemplateDocumento> templates = null;
            // Parameters go in this order: code, name, flag, start row, max rows, output count;
            // "N" asks for rows. The method returns null, not an empty list, when there are no
            // rows.
            object[] parametros = new object[] { pCodigo, pNome, "N", pStartRow, pMaxRows, 0 };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_TEMPLATES_LISTA_PAGINADA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                templates = new List<TemplateDocumento>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    TemplateDocumento corpoTemplate = new TemplateDocumento();
                    corpoTemplate.Codigo = row.FieldToInt("TDCODTEMPLATE");
                    corpoTemplate.Nome = row.FieldToString("TDNOME");
                    corpoTemplate.ConteudoHtml = row.FieldToString("TDCONTEUDO");
                    templates.Add(corpoTemplate);
                }
            }

            return templates;
        }

        public int IncluirTemplateDocumento(string nomeTemplate, Stream conteudoTemplate)
        {
            // Reads the stream as text from its current position to the end, with StreamReader's
            // default encoding detection.
            string conteudo = new StreamReader(conteudoTemplate).ReadToEnd();
            // The trailing 0 is the output slot; after the call it holds the value this method
            // returns.
            object[] parametros = new object[] { nomeTemplate, conteudo, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TEMPLATES_INCLUIR, ref parametros);
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public int ConsultarTemplate_QtdListaPaginada(int pCodigo, string pNome)
        {
            // "S" selects count mode; start row and max rows are zero because only the final
            // output slot is read.
            object[] parametros = new object[] { pCodigo, pNome, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TEMPLATES_LISTA_PAGINADA, ref parametros);
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public TemplateDocumento ConsultarTemplate(int codigo)
        {
            object[] parametros = new object[] { codigo };
            TemplateDocumento corpoTemplate = null;
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_TEMPLATES_CONSULTAR, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                corpoTemplate = new TemplateDocumento();
                // Codigo comes from the argument rather than the row, so the result set only needs
                // the name and content.
                corpoTemplate.Codigo = codigo;
                corpoTemplate.Nome = row.FieldToString("TDNOME");
                corpoTemplate.ConteudoHtml = row.FieldToString("TDCONTEUDO");
            }

            return corpoTemplate;
        }

        public List<ProdutoTemplateDocumento> ConsultarProdutosAssociados(int codTemplate)
        {
            object[] parametros = new object[] { codTemplate };
            List<ProdutoTemplateDocumento> produtos = new List<ProdutoTemplateDocumento>();
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_TEMPLATES_CONSULTAR_PRODUTOS, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The dictionary is fetched once, and only when there are rows, then shared by
                // every row's mapping.
                Dictionary<int, string> dicionarioTemplates = DispatcherProdutos.ObterDictionaryTemplates();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    produtos.Add(DispatcherProdutos.PreencherProdutoTemplateDocumentoComDataRow(row, dicionarioTemplates));
                }
            }

            // Returns an empty list, never null, when no products match.
            return produtos;
        }

        public void AlterarTemplate(TemplateDocumento templateDocumento)
        {
            // Sends code, name and HTML content in that order; nothing is read back.
            object[] parametros = new object[] { templateDocumento.Codigo, templateDocumento.Nome, templateDocumento.ConteudoHtml };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_TEMPLATES_ALTERAR, ref parametros);
        }
    }
}
