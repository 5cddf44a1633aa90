/*
 * Describes one product tank for display, with name, capacity, current litres, an optional refill
 * amount and a selection flag. Fill percentage, remaining room, the alarm flag and the validity
 * flag are recomputed from those properties on every read.
 */
using System.ComponentModel;
using PropertyChanged;
using Solribex.Presentation.View.Visual.ModelDisplay;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils
{
    [SuppressPropertyChangedWarnings]
    public class DadosTanqueProdutos : INotifyPropertyChanged
    {
        public DadosTanqueProdutos()
        {
            Nome = "produto";
            Capacidade = 0;
            TanqueAtualEmLitros = 0;
            Abastecer = null;
            Selecionado = false;
        }

        public DadosTanqueProdutos(string nome, float capacidade, float tanqueAtual, float abastecer, bool selecionado)
        {
            Nome = nome;
            Capacidade = capacidade;
            TanqueAtualEmLitros = tanqueAtual;
            Abastecer = abastecer;
            Selecionado = selecionado;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Nome { get; set; }

        public float Capacidade { get; set; }

        public float TanqueAtualEmLitros { get; set; }

        public float PorcentagemNivelDoAlarme { get; set; }

        /// <summary>
        /// Example: 250 L in a 1000 L tank gives 25. With the default constructor both values are
        /// 0, so this is NaN and ExibirAlarme stays false.
        /// </summary>
        public float TanqueAtualPorcentagem => 100 * TanqueAtualEmLitros / Capacidade;

        public float? Abastecer { get; set; }

        public float? LimiteAbastecimento => Capacidade - TanqueAtualEmLitros;

        public bool Selecionado { get; set; }

        /// <summary>
        /// An alarm percentage of 0 or less turns the alarm off. Example: alarm at 10 with 80 L of
        /// 1000 L gives 8 &lt;= 10, so it shows.
        /// </summary>
        public bool ExibirAlarme => (PorcentagemNivelDoAlarme > 0) && (TanqueAtualPorcentagem <= PorcentagemNivelDoAlarme);

        /// <summary>
        /// A null Abastecer makes the lifted comparison false; the check is against full capacity,
        /// not LimiteAbastecimento.
        /// </summary>
        public bool CampoInvalido => Abastecer > Capacidade;
    }
}
