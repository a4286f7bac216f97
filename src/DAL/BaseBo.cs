/*
 * Plain holder for an installation code and a transactional dispatcher, both read and written
 * through properties with no checks or defaults, so each stays null until set.
 */
using IXTEREN.Back.BLL;
using IXTEREN.Padrao;
using IXTEREN.Acesso.BLL;

namespace IXTEREN.Cartao.DAL
{
    internal class BaseBo
    {
        private string codInstalacao;
        private DispatcherTransacionalIXTEREN dspTransacional;

        public string CodigoInstalacao
        {
            get { return codInstalacao; }
            set { codInstalacao = value; }
        }

        public DispatcherTransacionalIXTEREN DSPTransacional
        {
            get { return dspTransacional; }
            set { dspTransacional = value; }
        }
    }
}
