/*
 * Serves profession lookups, listing and insertion by delegating to an IDispatcherProfissoes, and
 * checks the occupation nature before any insert. The public constructor wires a
 * DispatcherProfissoes, while the internal one accepts any dispatcher implementation. Both
 * interfaces are implemented explicitly, and each explicit member forwards to an internal method,
 * so code outside the assembly reaches these operations only through the interfaces.
 */
using IXTEREN.Cartao.DAL;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Cartao.Interfaces.Services;
using IXTEREN.Padrao.Exceptions;

namespace IXTEREN.Cartao.BLL
{
    public class BoProfissao : IProfissaoService, IDispatcherProfissoes
    {
        /// <summary>
        /// Set once by a constructor; every query and insert goes through it.
        /// </summary>
        private readonly IDispatcherProfissoes _dspProfissoes;

        public BoProfissao() : this(new DispatcherProfissoes())
        {

        }

        /// <summary>
        /// No null check here, so a null dispatcher only fails on the first call that uses it.
        /// </summary>
        internal BoProfissao(IDispatcherProfissoes dispatcherProfissoes)
        {
            _dspProfissoes = dispatcherProfissoes;
        }        

        IProfissao IDispatcherProfissoes.Consultar(int pIdProfissao) 
            => Consultar(pIdProfissao);

        internal IProfissao Consultar(int pIdProfissao)
            => _dspProfissoes.Consultar(pIdProfissao);

        IProfissao IDispatcherProfissoes.ConsultarPorIdExterno(string pIdExterno)
            => ConsultarPorIdExterno(pIdExterno);

        internal IProfissao ConsultarPorIdExterno(string pIdExterno)
            => _dspProfissoes.ConsultarPorIdExterno(pIdExterno);

        /// <summary>
        /// The enum overload casts to int and calls the int overload, so inserts through either
        /// interface pass the same validation.
        /// </summary>
        int IProfissaoService.IncluirProfissao(NaturezaOcupacao pNaturezaOcupacao, string pDescricao, string pCodigo, string pIdExterno)
            => IncluirProfissao(pNaturezaOcupacao, pDescricao, pCodigo, pIdExterno);

        int IDispatcherProfissoes.IncluirProfissao(int pNaturezaOcupacao, string pDescricao, string pCodigo, string pIdExterno)
            => IncluirProfissao(pNaturezaOcupacao, pDescricao, pCodigo, pIdExterno);

        internal int IncluirProfissao(NaturezaOcupacao pNaturezaOcupacao, string pDescricao, string pCodigo = "", string pIdExterno = "")
            => IncluirProfissao((int)pNaturezaOcupacao, pDescricao, pCodigo, pIdExterno);

        /// <summary>
        /// Enum.IsDefined guards against values outside NaturezaOcupacao, including out-of-range
        /// ints cast to the enum; such a value raises MsgWarningException before the dispatcher is
        /// called. The description, code and external id are not checked.
        /// </summary>
        internal int IncluirProfissao(int pNaturezaOcupacao, string pDescricao, string pCodigo = "", string pIdExterno = "")
        {
            if (!System.Enum.IsDefined(typeof(NaturezaOcupacao), pNaturezaOcupacao))
            {
                throw new MsgWarningException("Natureza da ocupação inválida");
            }

            return _dspProfissoes.IncluirProfissao(pNaturezaOcupacao, pDescricao, pCodigo, pIdExterno);
        }

        IProfissoes IDispatcherProfissoes.ObterListaDeProfissao(NaturezaOcupacao pNaturezaOcupacao)
            => ObterListaDeProfissao(pNaturezaOcupacao);

        /// <summary>
        /// The list query forwards the nature without the defined-value check used for inserts.
        /// </summary>
        internal IProfissoes ObterListaDeProfissao(NaturezaOcupacao pNaturezaOcupacao)
            => _dspProfissoes.ObterListaDeProfissao(pNaturezaOcupacao);
    }
}
