namespace aarin.conta.SharedClass
{
    /// <summary>
    /// Account of the Aarin digital-account service, named by an alias in BoContaAarin.
    /// </summary>
    public class contaDTO
    {
    }
}
