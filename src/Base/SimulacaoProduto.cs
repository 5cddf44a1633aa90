using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using PropertyChanged;
using Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Mathematics.Model.Dimensions.Speed;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base
{
    /// <summary>
    /// One product on the simulation screen: its settings taken from the controller model, its
    /// sections, the theoretical flow for the simulated speed and the dose a flow reading gives.
    /// A change of Status runs ComandoAlterarStatusValvulaGeral with this product, so the screen
    /// drives its general valve.
    /// </summary>
    /// <remarks>
    /// Notification is woven by PropertyChanged.Fody: a setter returns when the value is equal,
    /// otherwise assigns, runs the property's On…Changed method if there is one, then raises
    /// PropertyChanged.
    /// </remarks>
    [SuppressPropertyChangedWarnings]
    public class SimulacaoProduto : INotifyPropertyChanged
    {
        /// <summary>
        /// The last simulated speed given, in km/h; the theoretical flow and the applied dose use it.
        /// </summary>
        private float velocidade;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Product 1 to 3.
        /// </summary>
        public int NumeroProduto { get; set; }

        /// <summary>
        /// Compared ordinally, so a change only in letter case still notifies.
        /// </summary>
        public string Nome { get; set; } = string.Empty;

        /// <summary>
        /// Target dose in L/ha; a change recomputes the theoretical flow at the last speed.
        /// </summary>
        public float DoseTeorica { get; set; }

        /// <summary>
        /// Target and accepted deviation of the dose error, in percent.
        /// </summary>
        public MetaSensor? MetaErroDose { get; set; }

        public int QuantidadeBicos { get; set; }

        /// <summary>
        /// Tank level in litres.
        /// </summary>
        public float TanqueAtual { get; set; }

        /// <summary>
        /// Tank capacity in litres.
        /// </summary>
        public float CapacidadeTanque { get; set; }

        /// <summary>
        /// Low-level alarm of the tank, in percent of its capacity.
        /// </summary>
        public float PorcentagemTanqueMinimo { get; set; }

        /// <summary>
        /// The general valve opens on the opposite command.
        /// </summary>
        public bool InverterValvula { get; set; }

        /// <summary>
        /// With a calibrated return the theoretical flow is for the whole boom, whatever sections are
        /// open; otherwise for the open sections, with the flow limits scaled alike.
        /// </summary>
        public bool RetornoCalibrado { get; set; }

        /// <summary>
        /// Highest theoretical flow in L/min; 0 is no limit.
        /// </summary>
        public float VazaoMaxima { get; set; }

        /// <summary>
        /// Lowest theoretical flow in L/min; it only lifts a flow above 0.
        /// </summary>
        public float VazaoMinima { get; set; }

        /// <summary>
        /// Highest set point the product's flow controller holds, in L/min; null until the screen
        /// reads it from the electronics.
        /// </summary>
        public float? LpmSetPointMax { get; set; }

        /// <summary>
        /// Lowest set point the product's flow controller holds, in L/min; null until the screen
        /// reads it from the electronics.
        /// </summary>
        public float? LpmSetPointMin { get; set; }

        /// <summary>
        /// The product's main flow controller; null when the device has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeControladorFluxoPrincipal { get; set; }

        /// <summary>
        /// The product's general valve; null when the device has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeValvulaGeral { get; set; }

        /// <summary>
        /// The product's sections, in device order. This product follows each one's Status, so the
        /// theoretical flow is recomputed when a section opens or closes.
        /// </summary>
        public ReadOnlyObservableCollection<SimulacaoStatusSecao> Secoes { get; set; } = new(new ObservableCollection<SimulacaoStatusSecao>());

        /// <summary>
        /// Runs with this product as its parameter each time Status changes.
        /// </summary>
        public ICommand? ComandoAlterarStatusValvulaGeral { get; set; }

        /// <summary>
        /// The screen's command that sends this product's power to its flow controller (parameter:
        /// the product).
        /// </summary>
        public ICommand? ComandoAtualizarFluxoPrincipal { get; set; }

        /// <summary>
        /// Width of the whole boom, in metres.
        /// </summary>
        public double Largura { get; set; }

        /// <summary>
        /// Spraying (general valve open) or not; a change runs ComandoAlterarStatusValvulaGeral.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// Set by the screen when a command to the general valve failed.
        /// </summary>
        public bool SemComunicacao { get; set; }

        /// <summary>
        /// The operator drives the flow controller's power by hand.
        /// </summary>
        public bool Manual { get; set; }

        /// <summary>
        /// Power the screen sends to the flow controller, -100 % to 100 %.
        /// </summary>
        public Percent PotenciaTeorica { get; set; }

        /// <summary>
        /// Flow the dose asks for at the last speed, in L/min (see AtualizarLitrosPorMinutoTeorico).
        /// </summary>
        public float LitrosPorMinutoTeorico { get; private set; }

        /// <summary>
        /// The last flow reading of the main flow controller, in L/min.
        /// </summary>
        public float LitrosPorMinuto { get; private set; }

        /// <summary>
        /// Dose the last flow reading gives at the last speed over the open sections, in L/ha.
        /// </summary>
        public float DosagemAplicada { get; private set; }

        /// <summary>
        /// Width of the sections open, in metres.
        /// </summary>
        private double LarguraSecoesAbertas => Secoes.Where(s => s.Status).Sum(s => s.Largura.Value);

        /// <summary>
        /// Takes the simulated speed and computes the theoretical flow with the controller model's
        /// formula: dose × speed ÷ 3.6 × 60 × width ÷ 10 000. Without a calibrated return the width
        /// is that of the open sections and the flow limits are scaled by the open share of the boom.
        /// A positive flow below the minimum is lifted to it; a flow above a maximum other than 0 is
        /// cut to it. Example: 100 L/ha at 10 km/h over 20 m open gives 33.3 L/min.
        /// </summary>
        public void AtualizarLitrosPorMinutoTeorico(KilometrePerHour velocidadeSimulada)
        {
            velocidade = velocidadeSimulada.Value;
            CalcularLitrosPorMinutoTeorico();
        }

        /// <summary>
        /// Takes a flow reading and computes the dose it gives, the inverse of the theoretical
        /// formula: litres per minute × 600 ÷ (open width × speed). With no section open or the
        /// speed near 0 the dose is 0. Example: 33.3 L/min over 20 m at 10 km/h gives 100 L/ha.
        /// </summary>
        public void AtualizarDosagemAplicada(float litrosPorMinuto)
        {
            LitrosPorMinuto = litrosPorMinuto;
            double largura = LarguraSecoesAbertas;
            DosagemAplicada = largura == 0 || velocidade < 0.0001f
                ? 0f
                : (float)(litrosPorMinuto * 600 / (largura * velocidade));
        }

        /// <summary>
        /// Keeps the set-point range the product's flow controller holds, read from the
        /// electronics: the maximum first, then the minimum.
        /// </summary>
        public void DefinirValoresEspecificoEletronica(float lpmSetPointMax, float lpmSetPointMin)
        {
            LpmSetPointMax = lpmSetPointMax;
            LpmSetPointMin = lpmSetPointMin;
        }

        // The On…Changed methods below are called by the setters Fody weaves.
        private void OnDoseTeoricaChanged() => CalcularLitrosPorMinutoTeorico();

        private void OnRetornoCalibradoChanged() => CalcularLitrosPorMinutoTeorico();

        private void OnVazaoMaximaChanged() => CalcularLitrosPorMinutoTeorico();

        private void OnVazaoMinimaChanged() => CalcularLitrosPorMinutoTeorico();

        private void OnLarguraChanged() => CalcularLitrosPorMinutoTeorico();

        private void OnStatusChanged() => ComandoAlterarStatusValvulaGeral?.Execute(this);

        /// <summary>
        /// Stops following the sections left and follows the new ones, then recomputes the flow.
        /// </summary>
        private void OnSecoesChanged(object? anteriores, object? novas)
        {
            foreach (SimulacaoStatusSecao secao in anteriores as IEnumerable<SimulacaoStatusSecao> ?? [])
                secao.PropertyChanged -= SecaoAlterada;
            foreach (SimulacaoStatusSecao secao in novas as IEnumerable<SimulacaoStatusSecao> ?? [])
                secao.PropertyChanged += SecaoAlterada;
            CalcularLitrosPorMinutoTeorico();
        }

        /// <summary>
        /// A section opening or closing changes the open width, so the theoretical flow follows it.
        /// </summary>
        private void SecaoAlterada(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SimulacaoStatusSecao.Status))
                CalcularLitrosPorMinutoTeorico();
        }

        private void CalcularLitrosPorMinutoTeorico()
        {
            double largura = Largura;
            float minimo = VazaoMinima;
            float maximo = VazaoMaxima;
            if (!RetornoCalibrado)
            {
                largura = LarguraSecoesAbertas;
                double proporcao = largura / Largura;
                minimo = (float)(proporcao * minimo);
                maximo = (float)(proporcao * maximo);
            }

            var litrosPorMinuto = (float)((DoseTeorica * velocidade / 3.6f * 60f * largura) / 1e4);
            if (litrosPorMinuto < minimo && litrosPorMinuto > 0)
                litrosPorMinuto = minimo;
            if (litrosPorMinuto > maximo && maximo > 0)
                litrosPorMinuto = maximo;
            LitrosPorMinutoTeorico = litrosPorMinuto;
        }
    }
}
