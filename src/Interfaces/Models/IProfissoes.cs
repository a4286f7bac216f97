namespace IXTEREN.Cartao.Interfaces.Models
{
    /// <summary>
    /// Lista de profissões.
    /// </summary>
    public interface IProfissoes
    {
    }
}
