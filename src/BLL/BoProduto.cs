/*
 * Handles product operations (listing, lookup by product code or proposal number, insert, update,
 * paged search with a matching count, product types for a promoter code, and a CSV data set), each
 * by creating a new DispatcherProdutos and passing the arguments through unchanged. No state is
 * kept between calls, and no validation or logic is added on top of the dispatcher.
 */
using System.Collections.Generic;
using System.Data;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.BLL
{
    public class BoProduto : IExtrairDadosCSV
    {
        public Produtos ObterListaProdutos()
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ObterListaProdutos();
        }

        public string ConsultarDescricaoProduto(int pCodigoProduto)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarDescricaoProduto(pCodigoProduto);
        }
        public Produto ConsultarProduto(int pCodigoProduto)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarProduto(pCodigoProduto);
        }
        public Produto ConsultarProdutoProposta(int pNumeroProposta)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarProdutoProposta(pNumeroProposta);
        }

        /// <summary>
        /// The product and the acting user's code go to the dispatcher as they are; the returned
        /// int is whatever the dispatcher produces.
        /// </summary>
        public int IncluirProduto(Produto pProduto, int pCodUsuario)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.IncluirProduto(pProduto, pCodUsuario);
        }

        public void AlterarProduto(Produto pProduto, int pCodUsuario)
        {
            var dspProdutos = new DispatcherProdutos();

            dspProdutos.AlterarProduto(pProduto, pCodUsuario);
        }
        /// <summary>
        /// Takes the same four filters as ConsultarProduto_QtdListaPaginada, so a caller building
        /// paged views should pass identical filter values to both for the total to match the
        /// pages; pStartRow and pMaxRows are forwarded without range checks.
        /// </summary>
        public Produtos ConsultarProduto_ListaPaginada(
            int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira, 
            int pStartRow, int pMaxRows)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarProduto_ListaPaginada(pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira, pStartRow, pMaxRows);
        }
        public int ConsultarProduto_QtdListaPaginada(
            int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarProduto_QtdListaPaginada(pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira);
        }

        public List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.ConsultarTipoProdutoPromotora(pCodigoPromotora);
        }

        /// <summary>
        /// Builds the CSV export by asking the dispatcher for a DataSet tied to the given login.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            var dspProdutos = new DispatcherProdutos();

            return dspProdutos.GetDataSetToCSV(pLoginUsuario);
        }
    }
}
