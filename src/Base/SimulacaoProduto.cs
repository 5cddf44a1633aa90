using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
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
    public class SimulacaoProduto : INotifyPropertyChanged
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numeroProduto;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _nome = string.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _doseTeorica;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MetaSensor? _metaErroDose;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _quantidadeBicos;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _tanqueAtual;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _capacidadeTanque;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _porcentagemTanqueMinimo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _inverterValvula;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _retornoCalibrado;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _vazaoMaxima;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _vazaoMinima;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float? _lpmSetPointMax;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float? _lpmSetPointMin;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdentidadeComponente? _identidadeControladorFluxoPrincipal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdentidadeComponente? _identidadeValvulaGeral;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ReadOnlyObservableCollection<SimulacaoStatusSecao> _secoes = new(new ObservableCollection<SimulacaoStatusSecao>());

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ICommand? _comandoAlterarStatusValvulaGeral;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ICommand? _comandoAtualizarFluxoPrincipal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _largura;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _semComunicacao;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _manual;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Percent _potenciaTeorica;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _litrosPorMinutoTeorico;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _litrosPorMinuto;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float _dosagemAplicada;

        /// <summary>
        /// The last simulated speed given, in km/h; the theoretical flow and the applied dose use it.
        /// </summary>
        private float velocidade;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Product 1 to 3.
        /// </summary>
        public int NumeroProduto
        {
            get => _numeroProduto;
            set
            {
                if (_numeroProduto == value) return;
                _numeroProduto = value;
                OnPropertyChanged();
            }
        }

        public string Nome
        {
            get => _nome;
            set
            {
                // Ordinal comparison, so a change only in letter case still notifies.
                if (string.Equals(_nome, value, StringComparison.Ordinal)) return;
                _nome = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Target dose in L/ha; a change recomputes the theoretical flow at the last speed.
        /// </summary>
        public float DoseTeorica
        {
            get => _doseTeorica;
            set
            {
                if (_doseTeorica == value) return;
                _doseTeorica = value;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Target and accepted deviation of the dose error, in percent.
        /// </summary>
        public MetaSensor? MetaErroDose
        {
            get => _metaErroDose;
            set
            {
                if (ReferenceEquals(_metaErroDose, value)) return;
                _metaErroDose = value;
                OnPropertyChanged();
            }
        }

        public int QuantidadeBicos
        {
            get => _quantidadeBicos;
            set
            {
                if (_quantidadeBicos == value) return;
                _quantidadeBicos = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tank level in litres.
        /// </summary>
        public float TanqueAtual
        {
            get => _tanqueAtual;
            set
            {
                if (_tanqueAtual == value) return;
                _tanqueAtual = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tank capacity in litres.
        /// </summary>
        public float CapacidadeTanque
        {
            get => _capacidadeTanque;
            set
            {
                if (_capacidadeTanque == value) return;
                _capacidadeTanque = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Low-level alarm of the tank, in percent of its capacity.
        /// </summary>
        public float PorcentagemTanqueMinimo
        {
            get => _porcentagemTanqueMinimo;
            set
            {
                if (_porcentagemTanqueMinimo == value) return;
                _porcentagemTanqueMinimo = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The general valve opens on the opposite command.
        /// </summary>
        public bool InverterValvula
        {
            get => _inverterValvula;
            set
            {
                if (_inverterValvula == value) return;
                _inverterValvula = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// With a calibrated return the theoretical flow is for the whole boom, whatever sections are
        /// open; otherwise for the open sections, with the flow limits scaled alike.
        /// </summary>
        public bool RetornoCalibrado
        {
            get => _retornoCalibrado;
            set
            {
                if (_retornoCalibrado == value) return;
                _retornoCalibrado = value;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Highest theoretical flow in L/min; 0 is no limit.
        /// </summary>
        public float VazaoMaxima
        {
            get => _vazaoMaxima;
            set
            {
                if (_vazaoMaxima == value) return;
                _vazaoMaxima = value;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Lowest theoretical flow in L/min; it only lifts a flow above 0.
        /// </summary>
        public float VazaoMinima
        {
            get => _vazaoMinima;
            set
            {
                if (_vazaoMinima == value) return;
                _vazaoMinima = value;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Highest set point the product's flow controller holds, in L/min; null until the screen
        /// reads it from the electronics.
        /// </summary>
        public float? LpmSetPointMax
        {
            get => _lpmSetPointMax;
            set
            {
                if (_lpmSetPointMax == value) return;
                _lpmSetPointMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lowest set point the product's flow controller holds, in L/min; null until the screen
        /// reads it from the electronics.
        /// </summary>
        public float? LpmSetPointMin
        {
            get => _lpmSetPointMin;
            set
            {
                if (_lpmSetPointMin == value) return;
                _lpmSetPointMin = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The product's main flow controller; null when the device has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeControladorFluxoPrincipal
        {
            get => _identidadeControladorFluxoPrincipal;
            set
            {
                if (_identidadeControladorFluxoPrincipal == value) return;
                _identidadeControladorFluxoPrincipal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The product's general valve; null when the device has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeValvulaGeral
        {
            get => _identidadeValvulaGeral;
            set
            {
                if (_identidadeValvulaGeral == value) return;
                _identidadeValvulaGeral = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The product's sections, in device order.
        /// </summary>
        public ReadOnlyObservableCollection<SimulacaoStatusSecao> Secoes
        {
            get => _secoes;
            set
            {
                if (ReferenceEquals(_secoes, value)) return;
                foreach (SimulacaoStatusSecao secao in _secoes ?? Enumerable.Empty<SimulacaoStatusSecao>())
                    secao.PropertyChanged -= SecaoAlterada;
                _secoes = value;
                foreach (SimulacaoStatusSecao secao in _secoes ?? Enumerable.Empty<SimulacaoStatusSecao>())
                    secao.PropertyChanged += SecaoAlterada;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Runs with this product as its parameter each time Status changes.
        /// </summary>
        public ICommand? ComandoAlterarStatusValvulaGeral
        {
            get => _comandoAlterarStatusValvulaGeral;
            set
            {
                if (Equals(_comandoAlterarStatusValvulaGeral, value)) return;
                _comandoAlterarStatusValvulaGeral = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The screen's command that sends this product's power to its flow controller (parameter:
        /// the product).
        /// </summary>
        public ICommand? ComandoAtualizarFluxoPrincipal
        {
            get => _comandoAtualizarFluxoPrincipal;
            set
            {
                if (Equals(_comandoAtualizarFluxoPrincipal, value)) return;
                _comandoAtualizarFluxoPrincipal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Width of the whole boom, in metres.
        /// </summary>
        public double Largura
        {
            get => _largura;
            set
            {
                if (_largura == value) return;
                _largura = value;
                OnPropertyChanged();
                CalcularLitrosPorMinutoTeorico();
            }
        }

        /// <summary>
        /// Spraying (general valve open) or not; a change runs ComandoAlterarStatusValvulaGeral.
        /// </summary>
        public bool Status
        {
            get => _status;
            set
            {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged();
                ComandoAlterarStatusValvulaGeral?.Execute(this);
            }
        }

        /// <summary>
        /// Set by the screen when a command to the general valve failed.
        /// </summary>
        public bool SemComunicacao
        {
            get => _semComunicacao;
            set
            {
                if (_semComunicacao == value) return;
                _semComunicacao = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The operator drives the flow controller's power by hand.
        /// </summary>
        public bool Manual
        {
            get => _manual;
            set
            {
                if (_manual == value) return;
                _manual = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Power the screen sends to the flow controller, -100 % to 100 %.
        /// </summary>
        public Percent PotenciaTeorica
        {
            get => _potenciaTeorica;
            set
            {
                if (_potenciaTeorica == value) return;
                _potenciaTeorica = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Flow the dose asks for at the last speed, in L/min (see AtualizarLitrosPorMinutoTeorico).
        /// </summary>
        public float LitrosPorMinutoTeorico
        {
            get => _litrosPorMinutoTeorico;
            private set
            {
                if (_litrosPorMinutoTeorico == value) return;
                _litrosPorMinutoTeorico = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The last flow reading of the main flow controller, in L/min.
        /// </summary>
        public float LitrosPorMinuto
        {
            get => _litrosPorMinuto;
            private set
            {
                if (_litrosPorMinuto == value) return;
                _litrosPorMinuto = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Dose the last flow reading gives at the last speed over the open sections, in L/ha.
        /// </summary>
        public float DosagemAplicada
        {
            get => _dosagemAplicada;
            private set
            {
                if (_dosagemAplicada == value) return;
                _dosagemAplicada = value;
                OnPropertyChanged();
            }
        }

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

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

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
                double porcentagem = largura / Largura;
                minimo = (float)(porcentagem * minimo);
                maximo = (float)(porcentagem * maximo);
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
