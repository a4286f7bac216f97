using IXTEREN.Cartao.DAL;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business rules for the store; each call creates its own dispatcher.
    /// </summary>
    public class BoLoja
    {
        /// <summary>
        /// Descrição (nome) da loja pelo código.
        /// </summary>
        public string ConsultarDescricaoLoja(int pCodigoLoja)
        {
            DispatcherLoja _dispatcher = new DispatcherLoja();
            return _dispatcher.ConsultarDescricaoLoja(pCodigoLoja);
        }
    }
}
