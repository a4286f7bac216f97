/*
 * Business-layer access to document templates: listing, paged search with a matching count, lookup
 * by code, insertion from a stream, update, and the products linked to a template. Each method
 * creates its own DispatcherTemplatesDocumentos and returns its result unchanged, so no state is
 * held between calls.
 */
using System.Collections.Generic;
using System.IO;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.BLL
{
    public class BoTemplateDocumento
    {
        #region Métodos públicos da classe

        public List<TemplateDocumento> ObterListaTemplatesDocumentos()
        {
            DispatcherTemplatesDocumentos disp = new DispatcherTemplatesDocumentos();

            return disp.ObterListaTemplatesDocumentos();
        }

        public List<TemplateDocumento> ConsultarTemplate_ListaPaginada(int pCodigo, string pNome,
            int pStartRow, int pMaxRows)
        {
            var dsp = new DispatcherTemplatesDocumentos();

            return dsp.ConsultarTemplate_ListaPaginada(pCodigo, pNome, pStartRow, pMaxRows);
        }

        /// <summary>
        /// This method neither rewinds nor disposes conteudoTemplate; the int produced by the
        /// dispatcher is returned as is.
        /// </summary>
        public int IncluirTemplateDocumento(string nomeTemplate, Stream conteudoTemplate)
        {
            var disp = new DispatcherTemplatesDocumentos();

            return disp.IncluirTemplateDocumento(nomeTemplate, conteudoTemplate);
        }

        /// <summary>
        /// Takes the same pCodigo and pNome filters as ConsultarTemplate_ListaPaginada, without the
        /// row window.
        /// </summary>
        public int ConsultarTemplate_QtdListaPaginada(int pCodigo, string pNome)
        {
            DispatcherTemplatesDocumentos dsp = new DispatcherTemplatesDocumentos();

            return dsp.ConsultarTemplate_QtdListaPaginada(pCodigo, pNome);
        }

        public TemplateDocumento ConsultarTemplate(int codigo)
        {
            var disp = new DispatcherTemplatesDocumentos();

            return disp.ConsultarTemplate(codigo);
        }

        public void AlterarTemplate(TemplateDocumento templateDocumento)
        {
            var disp = new DispatcherTemplatesDocumentos();

            disp.AlterarTemplate(templateDocumento);
        }

        public List<ProdutoTemplateDocumento> ConsultarProdutosAssociados(int codTemplate)
        {
            var disp = new DispatcherTemplatesDocumentos();

            return disp.ConsultarProdutosAssociados(codTemplate);
        }

        #endregion Métodos públicos da classe
    }
}
