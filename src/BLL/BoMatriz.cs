using IXTEREN.Cartao.DAL;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business rules for the head office; each call creates its own dispatcher.
    /// </summary>
    public class BoMatriz
    {
        /// <summary>
        /// Descrição (nome) da matriz pelo código.
        /// </summary>
        public string ConsultarDescricaoMatriz(int pCodigoMatriz)
        {
            DispatcherMatriz _dispatcher = new DispatcherMatriz();
            return _dispatcher.ConsultarDescricaoMatriz(pCodigoMatriz);
        }
    }
}
