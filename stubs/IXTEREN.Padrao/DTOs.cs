// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: an origin as carried
// across services.
namespace IXTEREN.Padrao.DTOs
{
    public class OrigemDTO
    {
        public OrigemDTO(string codigo, string descricao)
        {
            Codigo = codigo;
            Descricao = descricao;
        }

        public string Codigo { get; }

        public string Descricao { get; }
    }
}
