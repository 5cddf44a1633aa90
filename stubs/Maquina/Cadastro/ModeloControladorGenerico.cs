// Stand-in for the maker's machine registry (Solribex.Maquina.Cadastro), which is not available:
// the base of the controller models. It keeps the state a model reads and writes (parameters and
// their editable copy, sensors for the boom and per section with their averaging, live and editable
// status, indicators, sensor targets, the controlled device, the sessions, the map layers, the open
// alarms) and gives the host the calls that drive a model's life:
//   Iniciar       checks the configuration, starts the model (ControladorInicializado), sets up its
//                 map (InicializarMapaEspecifico) and makes it the running model of its type, which
//                 ObterModeloControlador on the Bus then returns;
//   AtualizarPosicao  one reading of position, speed, time and GPS solution: updates the status, the
//                 area worked (speed x time x open width), the speeds and the session's times, then
//                 calls TrocouPosicao, Controlando and ChecandoAlarmes;
//   Finalizar     turns the controller and its sections off, calls ControladorFinalizado and
//                 FinalizarMapaEspecifico, closes the open alarms and withdraws the model.
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.LayersImutaveis;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Sensores;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Mensagens;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosProprios.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.PontosComando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.PontoSensores.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Validation;

namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores
{
    /// <summary>
    /// The status of one section of a controller, by its index on the device (from 0): open (true)
    /// or closed. It is what StatusControlador.Secoes holds and what the screens show per section;
    /// a change of Status is notified.
    /// </summary>
    public sealed class StatusSecaoControlador(byte indice) : System.ComponentModel.INotifyPropertyChanged
    {
        private bool status;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public byte Indice { get; } = indice;

        public bool Status
        {
            get => status;
            set
            {
                if (status == value) return;
                status = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Status)));
            }
        }
    }

    /// <summary>
    /// Settings of a controller model. The stand-in acts on VelocidadeMinima (below it the machine
    /// is stopped) and AmostrasFiltroVelocidade (the filtered speed is the mean of that many last
    /// readings with a GPS solution); the others are kept as given.
    /// </summary>
    public sealed record ConfiguracaoControlador(
        Minute TempoSessao, Second IntervaloControle, bool CompensarAtraso, Percent MetaQualidade, Metre DistanciaMinima,
        Millisecond AtrasoComando, KilometrePerHour VelocidadeMinima, bool RegistrarMapa, bool RegistrarSessao, bool ExibirParado,
        bool ExibirLinha, bool SimularVelocidade, int AmostrasFiltroVelocidade);

    /// <summary>The running controller model of a type; null when none is running.</summary>
    public sealed record ObterModeloControlador(IdentidadeTipoControlador IdentidadeTipoControlador) : IRequest<ModeloControladorBase>;

    public abstract class ModeloControladorBase : IDisposable
    {
        protected ModeloControladorBase(Bus bus, SynchronizationContext synchronizationContext)
        {
            ArgumentNullException.ThrowIfNull(bus);
            Bus = bus;
            SynchronizationContext = synchronizationContext;
        }

        public IdentidadeTipoControlador IdentidadeTipoControlador { get; protected set; }

        protected Bus Bus { get; }

        protected SynchronizationContext SynchronizationContext { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public abstract class ModeloControladorGenerico<TMetasSensor, TMetasAlarme, TMetasIndicador, TMediaSensor, TMediaAlarme, TMediaIndicador, TParametro, TIndicadores, TSensores>
        : ModeloControladorBase
        where TMetasSensor : class, new()
        where TMetasAlarme : class, new()
        where TMetasIndicador : class, new()
        where TMediaSensor : MediaSensoresBase, new()
        where TMediaAlarme : class, new()
        where TMediaIndicador : class, new()
        where TParametro : ParametrosBase, new()
        where TIndicadores : class, new()
        where TSensores : SensoresBase, new()
    {
        private readonly List<TSensores> sensoresSecao = new();
        private readonly List<TSensores> sensoresSecaoEditavel = new();
        private readonly List<TParametro> parametrosSecaoEditavel = new();
        private readonly Queue<float> velocidades = new();
        private readonly List<ApontamentoAlarmeResumido> alarmesAbertos = new();
        private DispositivoControlandoComponente dispositivoControlando;
        private bool iniciado;
        private bool primeiraLeitura;
        private bool trabalhou;
        private bool? configuradoAvisado;
        private EnumTipoQualidadeSensorPosicao? qualidadeConfirmada;
        private float transladoDesdeTrabalho;
        private float paradoDesdeTrabalho;

        protected ModeloControladorGenerico(Bus bus, SynchronizationContext synchronizationContext) : base(bus, synchronizationContext)
        {
            CadastroMaquinaEmMemoria.Em(bus);
            MapaEmMemoria.Garantir(bus);
            Parametros = new TParametro();
            ParametrosEditaveis = (TParametro)Parametros.Copiar();
            SessaoDoDispositivo = new SessaoDoDispositivo(new IdentidadeSessaoDoDispositivo(new IdentidadeDispositivo(Guid.NewGuid())));
        }

        public TParametro Parametros { get; private set; }

        public TParametro ParametrosEditaveis { get; private set; }

        /// <summary>Speed of the last reading; the model sets the rest.</summary>
        public TSensores Sensores { get; } = new();

        /// <summary>Speed filtered (mean of the last readings with a GPS solution).</summary>
        public TSensores SensoresFiltrado { get; } = new();

        /// <summary>Filtered speed as shown (one decimal).</summary>
        public TSensores SensoresTela { get; } = new();

        public TMediaSensor SensoresEditavel { get; } = new();

        public TMediaSensor SensoresMediaSecoes { get; } = new();

        public LinhaSensores<TMediaSensor> SensoresEditavelLinha { get; } = new();

        /// <summary>One per section of the device, in order.</summary>
        public IReadOnlyList<TSensores> SensoresSecao => sensoresSecao;

        /// <summary>One per section of the device, in order.</summary>
        public IReadOnlyList<TSensores> SensoresSecaoEditavel => sensoresSecaoEditavel;

        /// <summary>The editable parameters of each section of the device, in order (defaults until set).</summary>
        public IReadOnlyList<TParametro> ParametrosSecaoEditavel => parametrosSecaoEditavel;

        /// <summary>
        /// The status the current reading is processed with: the editable status as it was at the
        /// reading, except the GPS solution, which is the one in effect before the reading (so the
        /// two differ during the reading in which the solution changes).
        /// </summary>
        public StatusControlador StatusControlador { get; } = new();

        /// <summary>The status the operator and the model set (on/off, sections), with the last reading.</summary>
        public StatusControlador StatusControladorEditavel { get; } = new();

        public TIndicadores Indicadores { get; } = new();

        public TMetasSensor MetasSensor { get; } = new();

        /// <summary>The controlled device; setting it sizes the per-section sensors, parameters and statuses (sections start closed).</summary>
        public DispositivoControlandoComponente DispositivoControlando
        {
            get => dispositivoControlando;
            set
            {
                Verify.Operation(!iniciado, "O dispositivo não pode ser trocado com o controlador iniciado.");
                dispositivoControlando = value;
                int secoes = value?.Secoes.Count ?? 0;
                sensoresSecao.Clear();
                sensoresSecaoEditavel.Clear();
                parametrosSecaoEditavel.Clear();
                StatusControlador.Secoes.Clear();
                StatusControladorEditavel.Secoes.Clear();
                for (int i = 0; i < secoes; i++)
                {
                    sensoresSecao.Add(new TSensores());
                    sensoresSecaoEditavel.Add(new TSensores());
                    parametrosSecaoEditavel.Add(new TParametro());
                    StatusControlador.Secoes.Add(new StatusSecaoControlador((byte)i));
                    StatusControladorEditavel.Secoes.Add(new StatusSecaoControlador((byte)i));
                }
            }
        }

        /// <summary>The terminal's own session; its device is the one that asks the electronics.</summary>
        public SessaoDoDispositivo SessaoDoDispositivo { get; }

        public IdentidadeDispositivo Solicitante => SessaoDoDispositivo.Identidade.IdentidadeDispositivo;

        /// <summary>The controlled device as the applying one; set by Iniciar.</summary>
        public DispositivoAplicando DispositivoAplicando { get; private set; }

        /// <summary>The work session; a new one at each Iniciar.</summary>
        public SessaoDeTrabalho SessaoDeTrabalho { get; private set; }

        /// <summary>Width of all sections.</summary>
        public Metre Largura => new(dispositivoControlando?.Secoes.Sum(s => s.Largura.Value) ?? 0d);

        /// <summary>Width of the sections open in the editable status.</summary>
        public Metre LarguraSecoess
        {
            get
            {
                double largura = 0;
                for (int i = 0; i < (dispositivoControlando?.Secoes.Count ?? 0) && i < StatusControladorEditavel.Secoes.Count; i++)
                    if (StatusControladorEditavel.Secoes[i].Status)
                        largura += dispositivoControlando.Secoes[i].Largura.Value;
                return new Metre(largura);
            }
        }

        public IdentidadeMapa Mapa { get; private set; }

        public IdentidadeLayer LayerContinua { get; private set; }

        public IdentidadeLayer LayerContinuaResumida { get; private set; }

        /// <summary>The electronics passed ChecarConfiguracao (set at Iniciar; the model may change it).</summary>
        public bool Configurado { get; protected set; }

        public bool Pausado { get; set; }

        public ConfiguracaoControlador Configuracao { get; protected set; }

        /// <summary>Share of the time worked that was worked with a GPS solution and no open alarm, in percent.</summary>
        public float PorcentagemQualidade { get; private set; }

        /// <summary>Time worked with a GPS solution and no open alarm.</summary>
        public Second TempoTrabalhadoMetaOk { get; private set; }

        public abstract Task<bool> ChecarConfiguracao(CancellationToken cancellationToken);

        public abstract Task<bool> ConfigurarAutomaticamente(CancellationToken cancellationToken);

        /// <summary>Commits the editable parameters.</summary>
        public Task<bool> SalvarConfiguracao(CancellationToken cancellationToken = default)
        {
            Parametros = (TParametro)ParametrosEditaveis.Copiar();
            return Task.FromResult(true);
        }

        public async Task Iniciar(CancellationToken cancellationToken = default)
        {
            Verify.Operation(!iniciado, "O controlador já foi iniciado.");
            Verify.Operation(dispositivoControlando != null, "O controlador não tem dispositivo.");

            DispositivoAplicando = new DispositivoAplicando(new IdentidadeDispositivoAplicando(dispositivoControlando.Identidade.IdentidadeDispositivo));
            SessaoDeTrabalho = new SessaoDeTrabalho(new IdentidadeSessaoDeTrabalho(Guid.NewGuid()));
            TempoTrabalhadoMetaOk = new Second(0);
            PorcentagemQualidade = 0;
            primeiraLeitura = true;
            trabalhou = false;
            transladoDesdeTrabalho = paradoDesdeTrabalho = 0;
            configuradoAvisado = null;
            qualidadeConfirmada = null;
            velocidades.Clear();
            lock (alarmesAbertos) alarmesAbertos.Clear();
            // Until the first reading, "now" is the time of the model (records made before it carry it).
            CoarseSolribexEpochDateTime agora = CoarseSolribexEpochDateTime.Now;
            foreach (StatusControlador status in new[] { StatusControlador, StatusControladorEditavel })
            {
                status.DataHora = agora;
                status.SensorPosicao = status.SensorPosicao with { DataHora = agora };
            }

            Configurado = await ChecarConfiguracao(cancellationToken).WithSync();
            await ControladorInicializado(cancellationToken).WithSync();
            Mapa = new IdentidadeMapa(Guid.NewGuid());
            await InicializarMapaEspecifico(Mapa, cancellationToken).WithSync();

            CadastroMaquinaEmMemoria.Em(Bus).RegistrarModelo(this);
            iniciado = true;
            AlterarSessaoDeTrabalho();
        }

        /// <summary>One reading of the position sensor (readings come in time order; the first one has no elapsed time).</summary>
        public async Task AtualizarPosicao(Posicao posicao, KilometrePerHour velocidade, CoarseSolribexEpochDateTime dataHora,
            EnumTipoQualidadeSensorPosicao qualidade, CancellationToken cancellationToken = default)
        {
            Verify.Operation(iniciado, "O controlador não foi iniciado.");

            float intervalo = primeiraLeitura ? 0f : Math.Max(0f, (dataHora - StatusControladorEditavel.DataHora).Value);
            primeiraLeitura = false;
            bool parado = velocidade.Value < (Configuracao?.VelocidadeMinima.Value ?? 0f);

            StatusControlador editavel = StatusControladorEditavel;
            editavel.SensorPosicao = new LeituraSensorPosicao(posicao, velocidade, qualidade, dataHora);
            editavel.DataHora = dataHora;
            editavel.Parado = parado;
            double larguraAberta = LarguraSecoess.Value;
            bool trabalhando = editavel.Status && !parado && larguraAberta > 0;
            // km/h ÷ 3.6 = m/s; × s × m = m².
            editavel.Area = new SquareMetre(trabalhando ? velocidade.Value / 3.6 * intervalo * larguraAberta : 0d);

            StatusControlador.Status = editavel.Status;
            StatusControlador.Parado = editavel.Parado;
            StatusControlador.DataHora = editavel.DataHora;
            StatusControlador.Area = editavel.Area;
            for (int i = 0; i < editavel.Secoes.Count; i++)
                StatusControlador.Secoes[i].Status = editavel.Secoes[i].Status;
            StatusControlador.SensorPosicao = editavel.SensorPosicao with { Qualidade = qualidadeConfirmada ?? qualidade };

            Sensores.Velocidade = velocidade.Value;
            if (qualidade != EnumTipoQualidadeSensorPosicao.Invalido)
            {
                velocidades.Enqueue(velocidade.Value);
                while (velocidades.Count > Math.Max(1, Configuracao?.AmostrasFiltroVelocidade ?? 1))
                    velocidades.Dequeue();
            }
            float filtrada = velocidades.Count == 0 ? 0f : velocidades.Average();
            SensoresFiltrado.Velocidade = filtrada;
            SensoresTela.Velocidade = MathF.Round(filtrada, 1);

            AcumularTempos(intervalo, trabalhando, parado, qualidade);

            await TrocouPosicao(cancellationToken).WithSync();
            await Controlando().WithSync();
            if (configuradoAvisado != Configurado)
            {
                configuradoAvisado = Configurado;
                await ConfiguracaoEletronicaControladorAlterada().WithSync();
            }
            await ChecandoAlarmes().WithSync();

            qualidadeConfirmada = qualidade;
            AlterarSessaoDeTrabalho();
        }

        public async Task Finalizar(CancellationToken cancellationToken = default)
        {
            if (!iniciado) return;

            StatusControladorEditavel.Status = false;
            StatusControlador.Status = false;
            foreach (StatusSecaoControlador secao in StatusControladorEditavel.Secoes.Concat(StatusControlador.Secoes))
                secao.Status = false;

            await ControladorFinalizado(cancellationToken).WithSync();
            await FinalizarMapaEspecifico(cancellationToken).WithSync();

            ApontamentoAlarmeResumido[] abertos;
            lock (alarmesAbertos) abertos = alarmesAbertos.ToArray();
            foreach (ApontamentoAlarmeResumido alarme in abertos)
            {
                alarme.Duracao = StatusControlador.DataHora - alarme.Identidade.DataHora;
                await DescadastarAlarmeResumido(alarme).WithSync();
            }

            // What followed the last work is time after work.
            SessaoDeTrabalho s = SessaoDeTrabalho;
            s.TempoTransladoDuranteTrabalho = new Second(s.TempoTransladoDuranteTrabalho.Value - transladoDesdeTrabalho);
            s.TempoParadoDuranteTrabalho = new Second(s.TempoParadoDuranteTrabalho.Value - paradoDesdeTrabalho);
            s.TempoTransladoDepoisTrabalho += new Second(transladoDesdeTrabalho);
            s.TempoParadoDepoisTrabalho += new Second(paradoDesdeTrabalho);
            transladoDesdeTrabalho = paradoDesdeTrabalho = 0;
            AlterarSessaoDeTrabalho();

            CadastroMaquinaEmMemoria.Em(Bus).DescadastrarModelo(this);
            iniciado = false;
        }

        protected virtual Task ControladorInicializado(CancellationToken cancellationToken) => Task.CompletedTask;

        protected virtual Task ControladorFinalizado(CancellationToken cancellationToken) => Task.CompletedTask;

        protected abstract Task InicializarMapaEspecifico(IdentidadeMapa mapaIdentidade, CancellationToken cancellationToken);

        protected abstract Task FinalizarMapaEspecifico(CancellationToken cancellationToken);

        protected virtual Task TrocouPosicao(CancellationToken cancellationToken) => Task.CompletedTask;

        protected abstract Task Controlando();

        protected abstract Task ChecandoAlarmes();

        /// <summary>Called at the first reading and at each reading after Configurado changed.</summary>
        protected virtual Task ConfiguracaoEletronicaControladorAlterada() => Task.CompletedTask;

        /// <summary>An alarm record starting now, here, lasting 0 s; not filed.</summary>
        protected ApontamentoAlarmeResumido CriarAlarmeResumido(IdentidadeAlarme identidadeAlarme)
            => new(new IdentidadeApontamentoAlarmeResumido(DispositivoAplicando?.Identidade, identidadeAlarme, StatusControlador.DataHora),
                SessaoDeTrabalho?.Identidade, StatusControlador.SensorPosicao.Posicao, new Second(0), 0);

        protected Task<ApontamentoAlarmeResumido> CadastarAlarmeResumido(IdentidadeAlarme identidadeAlarme)
            => CadastarAlarmeResumido(CriarAlarmeResumido(identidadeAlarme));

        /// <summary>Files the alarm as open; returns it, or null when it was not filed.</summary>
        protected async Task<ApontamentoAlarmeResumido> CadastarAlarmeResumido(ApontamentoAlarmeResumido alarme)
        {
            if (!await ServicoApontamentoAlarmeResumido.Cadastrar(Bus, DispositivoAplicando.Identidade.IdentidadeDispositivo, alarme).ConfigureAwait(false))
                return null;
            lock (alarmesAbertos) alarmesAbertos.Add(alarme);
            return alarme;
        }

        /// <summary>Closes the alarm; false when it was not open.</summary>
        protected async Task<bool> DescadastarAlarmeResumido(ApontamentoAlarmeResumido alarme)
        {
            lock (alarmesAbertos) alarmesAbertos.Remove(alarme);
            return await ServicoApontamentoAlarmeResumido.Descadastrar(Bus, DispositivoAplicando.Identidade.IdentidadeDispositivo, alarme).ConfigureAwait(false);
        }

        protected async Task TrocarLayerContinua(IdentidadeMapa mapa, IdentidadeSensor sensor, CancellationToken cancellationToken)
            => LayerContinua = await Bus.Send(new CriarLayerImutavel(mapa, sensor, false), cancellationToken).WithSync();

        protected async Task TrocarLayerContinuaResumida(IdentidadeMapa mapa, IdentidadeSensor sensor, CancellationToken cancellationToken)
            => LayerContinuaResumida = await Bus.Send(new CriarLayerImutavel(mapa, sensor, true), cancellationToken).WithSync();

        /// <summary>Publishes a copy of the work session (SessaoDeTrabalhoAlterada).</summary>
        protected void AlterarSessaoDeTrabalho()
        {
            if (SessaoDeTrabalho is null) return;
            Bus.Publish(new SessaoDeTrabalhoAlterada(SessaoDeTrabalho.Copiar())).Forget();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CadastroMaquinaEmMemoria.Em(Bus).DescadastrarModelo(this);
                iniciado = false;
            }
            base.Dispose(disposing);
        }

        private void AcumularTempos(float intervalo, bool trabalhando, bool parado, EnumTipoQualidadeSensorPosicao qualidade)
        {
            SessaoDeTrabalho s = SessaoDeTrabalho;
            var tempo = new Second(intervalo);
            if (trabalhando)
            {
                s.TempoTrabalhado += tempo;
                bool alarmeAberto;
                lock (alarmesAbertos) alarmeAberto = alarmesAbertos.Count > 0;
                if (qualidade != EnumTipoQualidadeSensorPosicao.Invalido && !alarmeAberto)
                    TempoTrabalhadoMetaOk += tempo;
                trabalhou = true;
                transladoDesdeTrabalho = paradoDesdeTrabalho = 0;
            }
            else if (!trabalhou)
            {
                if (parado) s.TempoParadoAntesTrabalho += tempo;
                else s.TempoTransladoAntesTrabalho += tempo;
            }
            else if (parado)
            {
                s.TempoParadoDuranteTrabalho += tempo;
                paradoDesdeTrabalho += intervalo;
            }
            else
            {
                s.TempoTransladoDuranteTrabalho += tempo;
                transladoDesdeTrabalho += intervalo;
            }
            PorcentagemQualidade = s.TempoTrabalhado.Value > 0 ? TempoTrabalhadoMetaOk.Value / s.TempoTrabalhado.Value * 100f : 0f;
        }
    }
}

namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.CriacaoGeometria { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.FabricaGeometriaDePassadas { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.IndicadoresPerformance { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores.Sinais { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores.GerenciadorGeometria { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.DispositivosControlando.Cadastros.ComponentesPropriedades.FluxoIncremental.Cadastros.Controladores { internal static class NamespaceMarker { } }
