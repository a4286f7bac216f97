/*
 * Builds the PBONE proposal-simulation request from a base date, a first due date, an instalment
 * count, a rate, amounts and a Produto. It checks that the product's CodigoConvenio parses as the
 * numeric cdProd and derives the fee vlTac.
 */
using NLog;
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class PBONERequestSimulacaoProposta
	{

		static readonly private Logger _logger = LogManager.GetCurrentClassLogger();

		public static PBONERequestSimulacaoProposta Criar(DateTime dataBase, DateTime dataPrimeiroVencimento, int quantidadeParcelas, double txJuros, double valorSolicitado,double valorParcela,  Produto produto)
		{
			if (produto == null)
			{
				throw new ArgumentNullException(nameof(produto), "Erro na Simulação da APIPBONE: produto nulo");
			}

			if(string.IsNullOrWhiteSpace(produto.CodigoConvenio))
			{
				throw new ArgumentException("Erro na Simulação da APIPBONE: CodigoConvenio em branco", "produto.CodigoConvenio");
			}

			// int.TryParse with default styles accepts surrounding spaces and a sign, so " 12" and
			// "-5" pass; letters or values outside the int range throw here.
			if(!int.TryParse(produto.CodigoConvenio, out int cdProd))
			{
				throw new ArgumentException("Erro na Simulação da APIPBONE: CodigoConvenio inválido, deve ser numérico", "produto.CodigoConvenio");
			}

			PBONERequestSimulacaoProposta p = new PBONERequestSimulacaoProposta();
    		p.cdProd = cdProd;
			// idCarCtr, qtMescar, tpVencimentoDebito and vlSeguro are fixed values in every
			// request built here.
			p.idCarCtr = 40;
			// Dates go out as yyyyMMdd digit strings with no separators.
			p.dtContra = dataBase.ToString("yyyyMMdd");
			p.dtVct1Ap = dataPrimeiroVencimento.ToString("yyyyMMdd");
			p.qtMescar = 0;
			p.qtPrest = quantidadeParcelas;
			p.tpVencimentoDebito = 2;
			p.txJuros = txJuros;

			// A zero or negative amount is sent as null instead of its value; vlPrest below
			// follows the same rule.
			if(valorSolicitado > 0)
			{
				p.vlContra = valorSolicitado;
			}
			else
			{
				p.vlContra = null;
			}

			if(valorParcela > 0)
			{
				p.vlPrest = valorParcela;
			}
			else
			{
				p.vlPrest = null;
			}

			p.vlSeguro = 0;

			// When ValorTC is 0 or less, vlTac keeps its default of 0. A fixed type copies
			// ValorTC. Otherwise it is a percentage of valorSolicitado, e.g. 1000 at 2.5 gives 25,
			// rounded to 2 places with Math.Round's default to-even midpoint rule.
			if (produto.ValorTC > 0)
			{
				if (produto.TipoValorTC == TiposCartao.TipoValor.Fixo)
					p.vlTac = produto.ValorTC;
				else
					p.vlTac = Math.Round((valorSolicitado * produto.ValorTC / 100), 2);
			}

			return p;			
		}

		[DataMember]
		public int cdProd { get; set; }

		[DataMember]
		public string dtContra { get; set; }

		[DataMember]
		public string dtVct1Ap { get; set; }

		[DataMember]
		public int idCarCtr { get; set; }

		[DataMember]
		public int qtMescar { get; set; }

		[DataMember]
		public int qtPrest { get; set; }

		[DataMember]
		public int tpVencimentoDebito { get; set; }

		[DataMember]
		public double txJuros { get; set; }

		[DataMember]
		public double? vlContra { get; set; }

		[DataMember]
		public double? vlPrest { get; set; }

		[DataMember]
		public double vlSeguro { get; set; }

		[DataMember]
		public double vlTac { get; set; }

	}
}
