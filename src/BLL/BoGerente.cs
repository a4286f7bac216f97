using IXTEREN.Cartao.DAL;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business rules for the promoter's manager; each call creates its own dispatcher.
    /// </summary>
    public class BoGerente
    {
        /// <summary>
        /// Descrição (nome) do gerente pelo código.
        /// </summary>
        public string ConsultarDescricaoGerente(int pCodigoGerente)
        {
            DispatcherGerente _dispatcher = new DispatcherGerente();
            return _dispatcher.ConsultarDescricaoGerente(pCodigoGerente);
        }
    }
}
