/*
 * Declares create, change, status and lookup operations for Sindicato records. IncluirSindicato
 * returns an int, while AlterarSindicato returns nothing.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    interface IDispatcherSindicato
    {
        void AlterarSindicato(Sindicato pSind);
        void AlterarStatus(int pCodigoSindicato, TipoSituacao pStatus);
        Sindicatos ConsultarListaSindicatos(TipoSituacao pSituacao);
        Sindicatos ConsultarSindicato_CNPJ(string pCNPJ);
        Sindicato ConsultarSindicato_Codigo(int pCodigoSindicato);
        /// <summary>
        /// Its count counterpart, ConsultarSindicato_QtdListaPaginada, takes the same login and
        /// name filter without the paging values, so both calls need the same filter to agree.
        /// </summary>
        Sindicatos ConsultarSindicato_ListaPaginada(string pLoginUsuario
                               , string pFiltroNome
                               , int pStartRow
                               , int pMaxRows);
        int ConsultarSindicato_QtdListaPaginada(string pLoginUsuario, string pFiltroNome);
        int IncluirSindicato(Sindicato pSind);
    }
}
