/*
 * Declares data access for products. It covers insert and update with the acting user code, and
 * lookups by product code or proposal number. It also offers a paged listing with a matching
 * count, the full list, a promoter's product types as ints, and a CSV export DataSet.
 */
using IXTEREN.Cartao.DML;
using System.Collections.Generic;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherProdutos
    {
        void AlterarProduto(Produto pProduto, int pCodUsuario);

        string ConsultarDescricaoProduto(int pCodigoProduto);

        Produto ConsultarProduto(int pCodigoProduto);

        Produto ConsultarProdutoProposta(int pNumeroProposta);

        /// <summary>
        /// Shares the product code, name, type and esteira filters with
        /// ConsultarProduto_QtdListaPaginada, while pStartRow and pMaxRows pick the page.
        /// </summary>
        Produtos ConsultarProduto_ListaPaginada(int pCodigoProduto,
            string pNomeProduto, int pTipoProduto, int pCodigoEsteira, 
            int pStartRow, int pMaxRows);

        int ConsultarProduto_QtdListaPaginada(int pCodigoProduto,
            string pNomeProduto, int pTipoProduto, int pCodigoEsteira);

        List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora);

        DataSet GetDataSetToCSV(string pLoginUsuario);

        int IncluirProduto(Produto pProduto, int pCodUsuario);

        Produtos ObterListaProdutos();
    }
}
