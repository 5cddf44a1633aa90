/*
 * Runs a sprayer controller for up to three products (P1 to P3) on top of the generic controller
 * base. Operator commands and tank refills come in through TrocarComando and AbastecerTanque.
 * Controlando turns per-section flow readings into real dose and dose error, then rolls them up
 * into aggregate sensor values. ChecandoAlarmes compares those aggregates with the flow limits,
 * tank levels, GPS quality and dose targets, and registers or removes summarized alarm records.
 * TrocouPosicao turns the consumption accumulated since the last call into tank, total, area and
 * yield indicators for the work session. The alarm fields and the consumption properties are state
 * kept between these calls.
 */
using System.Threading;
using Solribex.Framework.Aplicacao;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Framework.Modelo.Consulta;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.CriacaoGeometria;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Sensores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Indicadores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Parametros;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Sensores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Procedimentos.TiposAplicacao;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho.Dados;
using Solribex.Mapa.Mensagens;
using Solribex.Mapa.Mensagens.FakeLayers;
using Solribex.Mapa.Mensagens.LayersImutaveis;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Dimensions.Volume;
using Solribex.Framework.Base.Extensions;
using Solribex.Validation;
using Solribex;
using Solribex.Framework.Base.Extensions.Devtools;
using Solribex.Framework.Modelo.Consulta.Especificacoes;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores.Sinais;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.FabricaGeometriaDePassadas;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.IndicadoresPerformance;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloDispositivo.Dispositivos.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Secoes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Sensores.Repositorio;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Mensagens;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Lockable;
using Solribex.Maquina.Mensagens.ModuloControlador.PontosComando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.PontoSensores.Dados;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores.GerenciadorGeometria;
using Solribex.Framework.Modelo.Consulta.TermosDeOrdenacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioBiblioteca.BibliotecaMensagem;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao.Repositorio;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloVersao.Requisicoes;
using Solribex.Maquina.Mensagens.Bibliotecas.Dados;
using Solribex.Mathematics.Model.Dimensions.Acceleration;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Framework.Base.Types;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;

/// <summary>
/// Derived controllers supply consumption and electronic minimums through the protected properties
/// and call the LpmTeorico methods. The base class drives the overridden hooks.
/// </summary>
public abstract class ModeloControladorPulverizacao : ModeloControladorGenerico<MetasSensorPulverizacao,MetasAlarmePulverizacao,MetasIndicadorPulverizacao,MediaSensorPulverizacao,MediaAlarmePulverizacao,MediaIndicadorPulverizacao,ParametroTipoAplicacaoPulverizacao,IndicadoresPulverizacao,SensoresPulverizacao>
{
    /// <summary>
    /// These hold the most recent theoretical flow per product. They are written only by the
    /// LpmTeorico methods and are zeroed by TrocouPosicao while the controller is off.
    /// </summary>
    private float lpmTeoricoP1;
    private float lpmTeoricoP2;
    private float lpmTeoricoP3;
    /// <summary>
    /// Acts as a reentrancy flag for ChecandoAlarmes: 1 while an alarm check is running, 0
    /// otherwise. It is only touched through Interlocked so that overlapping callers see a
    /// consistent value.
    /// </summary>
    private long atualizando;

    /// <summary>
    /// A non-null field means that alarm is currently registered. Each one is set to null before it
    /// is unregistered, so the next check starts from a clean slate.
    /// </summary>
    private ApontamentoAlarmeResumido alarmeFluxoParado;
    private ApontamentoAlarmeResumido alarmeCapacidadeDoTanque;
    private ApontamentoAlarmeResumido alarmeVazaoMaxima;
    private ApontamentoAlarmeResumido alarmeMudaSolucaoGps;
    private ApontamentoAlarmeResumido alarmeVazaoMinima;
    private ApontamentoAlarmeResumido alarmeValvulaNaoFecha;
    private ApontamentoAlarmeResumido alarmeValvulaSemComunicacao;
    private ApontamentoAlarmeResumido alarmePerdaSinalGps;
    private ApontamentoAlarmeResumido alarmeDoseForaDaMeta;
    /// <summary>
    /// The fields ending in Temp are pending alarms that have not been registered yet. They are
    /// created when a condition first appears and are only registered once their Duracao exceeds
    /// AlarmTimer.
    /// </summary>
    private ApontamentoAlarmeResumido alarmeLpmMaximoTemp;
    private ApontamentoAlarmeResumido alarmeLpmMinimoTemp;
    private ApontamentoAlarmeResumido alarmeValvulaNaoFechaTemp;
    private ApontamentoAlarmeResumido alarmeDoseForaDaMetaTemp;

    /// <summary>
    /// Every instance gets the same fixed ConfiguracaoControlador; the meaning of each argument
    /// follows that type's parameter order.
    /// </summary>
    protected ModeloControladorPulverizacao(Bus bus, SynchronizationContext synchronizationContext) : base(bus, synchronizationContext)
    {
            Configuracao = new ConfiguracaoControlador(
            new Minute(10), new Second(1), false, new Percent(90), new Metre(1), new Millisecond(0), new KilometrePerHour(0.5f),
            true, true, false, false, false, 3);
    }

    /// <summary>
    /// The cast throws InvalidCastException if the base identity is not a pulverização controller
    /// identity.
    /// </summary>
    public IdentidadeTipoControladorPulverizacao Identidade => (IdentidadeTipoControladorPulverizacao)IdentidadeTipoControlador.Valor;

    /// <summary>
    /// 604800 seconds is seven days.
    /// </summary>
    private static readonly Second BuscarUltimaSessao = new Second(604800);

    /// <summary>
    /// Debounce window: a Temp alarm is promoted to a registered alarm only after its condition has
    /// lasted strictly longer than three seconds.
    /// </summary>
    private static readonly Second AlarmTimer = new Second(3);

    /// <summary>
    /// Volume consumed since the last position change. TrocouPosicao subtracts it from the tank
    /// level, adds it to the total applied, and resets it to zero while the controller is on.
    /// </summary>
    protected float ConsumidoP1 { get; set; }

    protected float ConsumidoP2 { get; set; }

    protected float ConsumidoP3 { get; set; }

    /// <summary>
    /// Electronic minimum flow per product. ChecandoAlarmes scales it by the width ratio to decide
    /// whether the flow has stopped.
    /// </summary>
    protected float LpmMinimoEletronicaP1 { get; set; }

    protected float LpmMinimoEletronicaP2 { get; set; }

    protected float LpmMinimoEletronicaP3 { get; set; }

    /// <summary>
    /// Interlocked keeps reads and writes atomic. Convert.ToInt64 maps true to 1 and false to 0.
    /// </summary>
    private bool Atualizando { get => Interlocked.Read(ref atualizando) == 1; set => Interlocked.Exchange(ref atualizando, Convert.ToInt64(value)); }

    /// <summary>
    /// dose2 and dose3 default to 0, so a single-product call also sets the P2 and P3 targets to
    /// zero.
    /// </summary>
    public void TrocarComando(float dose1, float dose2 = 0f, float dose3 = 0f)
    {
        Sensores.DoseTeoricaP1 = dose1;
        Sensores.DoseTeoricaP2 = dose2;
        Sensores.DoseTeoricaP3 = dose3;
        // Both the raw and the editable aggregate targets are updated, because LpmTeorico and the
        // dose-error alarm read the editable copy.
        SensoresEditavel.DoseTeoricaP1.Atualizar(dose1);
        SensoresEditavel.DoseTeoricaP2.Atualizar(dose2);
        SensoresEditavel.DoseTeoricaP3.Atualizar(dose3);

        // The loop relies on SensoresSecao and SensoresSecaoEditavel having at least as many
        // entries as the device has sections.
        for (int i = 0; i < ((DispositivoControlando)DispositivoControlando).Secoes.Count; i++)
        {
            SensoresSecao[i].DoseTeoricaP1 = dose1;
            SensoresSecao[i].DoseTeoricaP2 = dose2;
            SensoresSecao[i].DoseTeoricaP3 = dose3;
            SensoresSecaoEditavel[i].DoseTeoricaP1 = dose1;
            SensoresSecaoEditavel[i].DoseTeoricaP2 = dose2;
            SensoresSecaoEditavel[i].DoseTeoricaP3 = dose3;
        }
    }
    /// <summary>
    /// nivelTanque2 and nivelTanque3 default to 0 rather than null, so omitting them sets those
    /// tank levels to zero.
    /// </summary>
    public async Task AbastecerTanque(float? nivelTanque1, float? nivelTanque2 = 0F, float? nivelTanque3 = 0F)
    {
        // Passing null explicitly leaves that tank's level unchanged.
        if (nivelTanque1 != null)
        {
            Indicadores.NivelTanqueP1 = nivelTanque1;
        }
        if (nivelTanque2 != null)
        {
            Indicadores.NivelTanqueP2 = nivelTanque2;
        }
        if (nivelTanque3 != null)
        {
            Indicadores.NivelTanqueP3 = nivelTanque3;
        }

        // Refills are recorded as a SistemaAbastecido alarm event with zero duration, stamped with
        // the current position fix's time and position and the current work session.
        var apontamentoAlarmeResumido = new ApontamentoAlarmeResumido(new IdentidadeApontamentoAlarmeResumido(
                DispositivoAplicando.Identidade,
                FabricaIdentidadeAlarmePulverizacao.SistemaAbastecido,
                CoarseSolribexEpochDateTime.FromDateTime(StatusControlador.SensorPosicao.DataHora.ToLocalDateTime())),
            SessaoDeTrabalho.Identidade,
            StatusControlador.SensorPosicao.Posicao,
            new Second(0), 0);
        await ServicoApontamentoAlarmeResumido.Cadastrar(Bus, DispositivoAplicando.Identidade.IdentidadeDispositivo,
                apontamentoAlarmeResumido, default).WithSync();
        // The session is altered only after the refill record has been registered.
        AlterarSessaoDeTrabalho();
    }

    /// <summary>
    /// Both the full-resolution and the summarized continuous map layers are pointed at the P1
    /// dose-error sensor, and both get the same legend.
    /// </summary>
    protected override async Task InicializarMapaEspecifico(IdentidadeMapa mapaIdentidade,
        CancellationToken cancellationToken)
    {
        await TrocarLayerContinua(mapaIdentidade, FabricaIdentidadeSensorPulverizacao.ErroDaDoseP1, cancellationToken).WithSync();
        // The standard-deviation legend for the dose-error layer uses 0 and 5 as its first two
        // arguments and leaves the last two as null.
        var legenda = new LegendaDesvioPadrao(
            0f,
            5f,
            null,
            null
        );
        // The legend is sent after each layer switch, using LayerContinua and
        // LayerContinuaResumida as they stand at that moment.
        await Bus.Send(new AlterarLegendaImutavel(LayerContinua, legenda), cancellationToken).WithSync();
        await TrocarLayerContinuaResumida(mapaIdentidade, FabricaIdentidadeSensorPulverizacao.ErroDaDoseP1, cancellationToken).WithSync();
        await Bus.Send(new AlterarLegendaImutavel(LayerContinuaResumida, legenda), cancellationToken).WithSync();
    }

    /// <summary>
    /// Nothing needs to be released when the map ends or when the controller finishes, so both
    /// hooks return completed tasks.
    /// </summary>
    protected override Task FinalizarMapaEspecifico(CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }

    protected override Task ControladorFinalizado(CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Returns 0 while the editable controller status is off, leaving the cached value as it was.
    /// Otherwise it computes and caches the clamped theoretical flow for P1 from the editable dose
    /// and flow limits.
    /// </summary>
    protected float LpmTeoricoP1()
    {
        if (!StatusControladorEditavel.Status) return 0;
        lpmTeoricoP1 = LpmTeoricoInterno(
            SensoresEditavel.DoseTeoricaP1.Valor,
            ParametrosEditaveis.VazaoMinimoP1.Value,
            ParametrosEditaveis.VazaoMaximoP1.Value);
        return lpmTeoricoP1;
    }

    /// <summary>
    /// Same as LpmTeoricoP1, but for product 2.
    /// </summary>
    protected float LpmTeoricoP2()
    {
        if (!StatusControladorEditavel.Status) return 0;
        lpmTeoricoP2 = LpmTeoricoInterno(
            SensoresEditavel.DoseTeoricaP2.Valor,
            ParametrosEditaveis.VazaoMinimoP2.Value,
            ParametrosEditaveis.VazaoMaximoP2.Value);
        return lpmTeoricoP2;
    }

    /// <summary>
    /// Same as LpmTeoricoP1, but for product 3.
    /// </summary>
    protected float LpmTeoricoP3()
    {
        if (!StatusControladorEditavel.Status) return 0;
        lpmTeoricoP3 = LpmTeoricoInterno(
            SensoresEditavel.DoseTeoricaP3.Valor,
            ParametrosEditaveis.VazaoMinimoP3.Value,
            ParametrosEditaveis.VazaoMaximoP3.Value);
        return lpmTeoricoP3;
    }
    /// <summary>
    /// Recomputes every section's derived values on each cycle and then rebuilds the aggregate
    /// sensors from scratch. That is why the accumulator is reset first: without the reset,
    /// averages and sums would carry over from earlier cycles.
    /// </summary>
    protected override Task Controlando()
    {
        SensoresMediaSecoes.Resetar();
        for (int i = 0; i < ((DispositivoControlando)DispositivoControlando).Secoes.Count; i++)
        {
            SensoresSecaoEditavel[i].Velocidade = StatusControladorEditavel.SensorPosicao.Velocidade.Value;
            // Real dose uses each section's own width. For example, 6 L/min on a 2 m section at 18
            // km/h gives 6·600/(2·18) = 100.
            SensoresSecaoEditavel[i].DoseRealP1 = CalcularDoseReal(SensoresSecaoEditavel[i].VazaoLpmP1.Value,((DispositivoControlando)DispositivoControlando).Secoes[i].Largura.Value);
            SensoresSecaoEditavel[i].DoseRealP2 = CalcularDoseReal(SensoresSecaoEditavel[i].VazaoLpmP2.Value,((DispositivoControlando)DispositivoControlando).Secoes[i].Largura.Value);
            SensoresSecaoEditavel[i].DoseRealP3 = CalcularDoseReal(SensoresSecaoEditavel[i].VazaoLpmP3.Value,((DispositivoControlando)DispositivoControlando).Secoes[i].Largura.Value);
            // Percentage deviation of real from theoretical dose. For example, 110 real against
            // 100 theoretical gives +10. The division is skipped, yielding 0, when the aggregate
            // editable target is zero.
            SensoresSecaoEditavel[i].ErroDaDoseP1 = SensoresEditavel.DoseTeoricaP1.Valor != 0
                ? ((SensoresSecaoEditavel[i].DoseRealP1 - SensoresSecaoEditavel[i].DoseTeoricaP1) / SensoresSecaoEditavel[i].DoseTeoricaP1) * 100
                : 0f;
            SensoresSecaoEditavel[i].ErroDaDoseP2 = SensoresEditavel.DoseTeoricaP2.Valor != 0 
                ? ((SensoresSecaoEditavel[i].DoseRealP2 - SensoresSecaoEditavel[i].DoseTeoricaP2) / SensoresSecaoEditavel[i].DoseTeoricaP2) * 100
                : 0f;
            SensoresSecaoEditavel[i].ErroDaDoseP3 = SensoresEditavel.DoseTeoricaP3.Valor != 0
                ? ((SensoresSecaoEditavel[i].DoseRealP3 - SensoresSecaoEditavel[i].DoseTeoricaP3) / SensoresSecaoEditavel[i].DoseTeoricaP3) * 100
                : 0f;
            // Each section takes the aggregate pressure reading, because pressure is measured once
            // per product and not per section.
            SensoresSecaoEditavel[i].PressaoBarP1 = Sensores.PressaoBarP1.Value;
            SensoresSecaoEditavel[i].PressaoBarP2 = Sensores.PressaoBarP2.Value;
            SensoresSecaoEditavel[i].PressaoBarP3 = Sensores.PressaoBarP3.Value;
            // Velocity is averaged over all sections. The dose, flow and pressure values are
            // accumulated only for sections that are on while the controller is on.
            SensoresMediaSecoes.Velocidade.Atualizar(SensoresSecaoEditavel[i].Velocidade.Value);

            if (StatusControladorEditavel.Secoes[i].Status && StatusControladorEditavel.Status)
            {
                SensoresMediaSecoes.DoseTeoricaP1.Atualizar(SensoresSecaoEditavel[i].DoseTeoricaP1.Value);
                SensoresMediaSecoes.DoseRealP1.Atualizar(SensoresSecaoEditavel[i].DoseRealP1.Value);
                SensoresMediaSecoes.ErroDaDoseP1.Atualizar(SensoresSecaoEditavel[i].ErroDaDoseP1.Value);
                SensoresMediaSecoes.VazaoLpmP1.Atualizar(SensoresSecaoEditavel[i].VazaoLpmP1.Value);
                SensoresMediaSecoes.PressaoBarP1.Atualizar(SensoresSecaoEditavel[i].PressaoBarP1.Value);
                SensoresMediaSecoes.DoseTeoricaP2.Atualizar(SensoresSecaoEditavel[i].DoseTeoricaP2.Value);
                SensoresMediaSecoes.DoseRealP2.Atualizar(SensoresSecaoEditavel[i].DoseRealP2.Value);
                SensoresMediaSecoes.ErroDaDoseP2.Atualizar(SensoresSecaoEditavel[i].ErroDaDoseP2.Value);
                SensoresMediaSecoes.VazaoLpmP2.Atualizar(SensoresSecaoEditavel[i].VazaoLpmP2.Value);
                SensoresMediaSecoes.PressaoBarP2.Atualizar(SensoresSecaoEditavel[i].PressaoBarP2.Value);
                SensoresMediaSecoes.DoseTeoricaP3.Atualizar(SensoresSecaoEditavel[i].DoseTeoricaP3.Value);
                SensoresMediaSecoes.DoseRealP3.Atualizar(SensoresSecaoEditavel[i].DoseRealP3.Value);
                SensoresMediaSecoes.ErroDaDoseP3.Atualizar(SensoresSecaoEditavel[i].ErroDaDoseP3.Value);
                SensoresMediaSecoes.VazaoLpmP3.Atualizar(SensoresSecaoEditavel[i].VazaoLpmP3.Value);
                SensoresMediaSecoes.PressaoBarP3.Atualizar(SensoresSecaoEditavel[i].PressaoBarP3.Value);
            }
        }

        // Flows are published as the sum over active sections, so the aggregate is the total boom
        // flow. Doses, errors and pressures are published as the mean.
        SensoresEditavel.Velocidade.Atualizar(SensoresMediaSecoes.Velocidade.Media);
        SensoresEditavel.VazaoLpmP1.Atualizar(SensoresMediaSecoes.VazaoLpmP1.Soma, StatusControladorEditavel.Status);
        SensoresEditavel.VazaoLpmP3.Atualizar(SensoresMediaSecoes.VazaoLpmP3.Soma, StatusControladorEditavel.Status);
        SensoresEditavel.VazaoLpmP2.Atualizar(SensoresMediaSecoes.VazaoLpmP2.Soma, StatusControladorEditavel.Status);
        SensoresEditavel.DoseTeoricaP1.Atualizar(SensoresMediaSecoes.DoseTeoricaP1.Media, StatusControladorEditavel.Status);
        SensoresEditavel.DoseRealP1.Atualizar(SensoresMediaSecoes.DoseRealP1.Media, StatusControladorEditavel.Status);
        SensoresEditavel.ErroDaDoseP1.Atualizar(SensoresMediaSecoes.ErroDaDoseP1.Media, StatusControladorEditavel.Status);
        SensoresEditavel.PressaoBarP1.Atualizar(SensoresMediaSecoes.PressaoBarP1.Media, StatusControladorEditavel.Status);
        SensoresEditavel.DoseTeoricaP2.Atualizar(SensoresMediaSecoes.DoseTeoricaP2.Media, StatusControladorEditavel.Status);
        SensoresEditavel.DoseRealP2.Atualizar(SensoresMediaSecoes.DoseRealP2.Media, StatusControladorEditavel.Status);
        SensoresEditavel.ErroDaDoseP2.Atualizar(SensoresMediaSecoes.ErroDaDoseP2.Media, StatusControladorEditavel.Status);
        SensoresEditavel.PressaoBarP2.Atualizar(SensoresMediaSecoes.PressaoBarP2.Media, StatusControladorEditavel.Status);
        SensoresEditavel.DoseTeoricaP3.Atualizar(SensoresMediaSecoes.DoseTeoricaP3.Media, StatusControladorEditavel.Status);
        SensoresEditavel.DoseRealP3.Atualizar(SensoresMediaSecoes.DoseRealP3.Media, StatusControladorEditavel.Status);
        SensoresEditavel.ErroDaDoseP3.Atualizar(SensoresMediaSecoes.ErroDaDoseP3.Media, StatusControladorEditavel.Status);
        SensoresEditavel.PressaoBarP3.Atualizar(SensoresMediaSecoes.PressaoBarP3.Media, StatusControladorEditavel.Status);

        // A row is appended to the sensor history only while the controller is on.
        if (StatusControladorEditavel.Status)
            SensoresEditavelLinha.AdicionarValor(SensoresEditavel);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Each alarm follows the same pattern: register it when its condition holds and it is not yet
    /// registered, and unregister it when the condition clears. Flow, valve and dose alarms are
    /// debounced through their Temp copies.
    /// </summary>
    protected override async Task ChecandoAlarmes()
    {
        // If another check is already running, this call returns at once instead of waiting. The
        // finally block releases the flag even when a registration throws.
        if (Interlocked.CompareExchange(ref atualizando, 1, 0) == 1)
            return;

        try
        {
            // Durations must be refreshed before the Temp alarms are compared against AlarmTimer
            // below.
            AtualizarDuracaoAlarme();
            // Loss of GPS signal raises its alarm on the first check with invalid quality, with no
            // debounce.
            if (StatusControladorEditavel.SensorPosicao.Qualidade == EnumTipoQualidadeSensorPosicao.Invalido)
            {
                if (alarmePerdaSinalGps == null)
                    alarmePerdaSinalGps = await CadastarAlarmeResumidoComErro(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps).NoSync();
            }
            else if (alarmePerdaSinalGps != null)
            {
                var temp = alarmePerdaSinalGps;
                alarmePerdaSinalGps = null;
                await DescadastarAlarmeResumidoComErroBanco(temp).NoSync();
            }


            // Raised while the editable status's position quality differs from the live status's
            // quality. It is removed once they agree again.
            if (!(StatusControladorEditavel.SensorPosicao.Qualidade ==
                  StatusControlador.SensorPosicao.Qualidade))
            {
                if (alarmeMudaSolucaoGps == null)
                    alarmeMudaSolucaoGps = await CadastarAlarmeResumidoComErro(FabricaIdentidadeAlarmePulverizacao.MudaSolucaoGps).NoSync();
            }

            else if (alarmeMudaSolucaoGps != null)
            {
                var temp = alarmeMudaSolucaoGps;
                alarmeMudaSolucaoGps = null;
                await DescadastarAlarmeResumidoComErroBanco(temp).NoSync();
            }

            // A tank is low when its level is below the configured percentage of its capacity. For
            // example, a 2000 L tank at 10 % has a 200 L threshold, so 150 L triggers the alarm.
            // Null levels never trigger it.
            if ((Indicadores.NivelTanqueP1 < (Parametros.PorcentagemNivelTanqueP1 * Parametros.TanqueP1) / 100f)
                && (Indicadores.NivelTanqueP1 != null)
                ||
                (Indicadores.NivelTanqueP2 < (Parametros.PorcentagemNivelTanqueP2 * Parametros.TanqueP2) / 100f)
                && (Indicadores.NivelTanqueP2 != null)
                ||
                (Indicadores.NivelTanqueP3 < (Parametros.PorcentagemNivelTanqueP3 * Parametros.TanqueP3) / 100f)
                && (Indicadores.NivelTanqueP3 != null))
            {
                if (alarmeCapacidadeDoTanque == null)
                    alarmeCapacidadeDoTanque = await CadastarAlarmeResumidoComErro(FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque).NoSync();
            }
            else if (alarmeCapacidadeDoTanque != null)
            {
                var temp = alarmeCapacidadeDoTanque;
                alarmeCapacidadeDoTanque = null;
                await DescadastarAlarmeResumidoComErroBanco(temp).NoSync();
            }
            var lpmMaximo = false;
            var lpmMinimo = false;
            // When return flow is not calibrated (null or false), the flow limits are scaled by
            // the ratio of section width to total width. For example, 15 m over 20 m gives 0.75,
            // turning an 80 L/min maximum into 60.
            var proporcao = 1f;
            if (!(Parametros.RetornoCalibradoP1 ?? false))
                proporcao = (float)(LarguraSecoess.Value / Largura.Value);

            // A maximum of zero or less disables the over-flow test for that product.
            if (SensoresEditavel.VazaoLpmP1.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP1 && ParametrosEditaveis.VazaoMaximoP1 > 0
                ||
                SensoresEditavel.VazaoLpmP2.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP2 && ParametrosEditaveis.VazaoMaximoP2 > 0
                ||
                SensoresEditavel.VazaoLpmP3.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP3 && ParametrosEditaveis.VazaoMaximoP3 > 0)
            {
                lpmMaximo = true;
            }

            // The under-flow test counts only for products that have a positive theoretical dose.
            if (SensoresEditavel.VazaoLpmP1.Valor < proporcao * ParametrosEditaveis.VazaoMinimoP1 &&
                SensoresEditavel.DoseTeoricaP1.Valor > 0
                ||
                SensoresEditavel.VazaoLpmP2.Valor < proporcao * ParametrosEditaveis.VazaoMinimoP2 &&
                SensoresEditavel.DoseTeoricaP2.Valor > 0
                ||
                SensoresEditavel.VazaoLpmP3.Valor < proporcao * ParametrosEditaveis.VazaoMinimoP3 &&
                SensoresEditavel.DoseTeoricaP3.Valor > 0)
            {
                lpmMinimo = true;
            }

            // Debounce: the first qualifying check creates the Temp alarm, and later checks
            // register it once its Duracao passes three seconds. For example, first seen at t=10
            // s, it is registered on the first check after t=13 s.
            if (StatusControladorEditavel.Status && lpmMaximo)
            {
                if (alarmeLpmMaximoTemp != null)
                {
                    if (alarmeVazaoMaxima == null && alarmeLpmMaximoTemp.Duracao > AlarmTimer)
                        alarmeVazaoMaxima = await CadastarAlarmeResumido(alarmeLpmMaximoTemp).NoSync();
                }
                else
                {
                    alarmeLpmMaximoTemp = CriarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima);
                
                }
            }
            else
            {
                // Any gap in the condition discards the pending Temp alarm, so the three-second
                // window starts over.
                alarmeLpmMaximoTemp = null;
                if (alarmeVazaoMaxima != null)
                {
                    var temp = alarmeVazaoMaxima;
                    alarmeVazaoMaxima = null;
                    await DescadastarAlarmeResumido(temp).NoSync();
                }
            }

            if (StatusControladorEditavel.Status && lpmMinimo)
            {
                if (alarmeLpmMinimoTemp != null)
                {
                    if (alarmeVazaoMinima == null && alarmeLpmMinimoTemp.Duracao > AlarmTimer)
                        alarmeVazaoMinima = await CadastarAlarmeResumido(alarmeLpmMinimoTemp).NoSync();
                }
                else
                {
                    alarmeLpmMinimoTemp = CriarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.VazaoMinima);
                
                }
            }
            else
            {
                alarmeLpmMinimoTemp = null;
                if (alarmeVazaoMinima != null)
                {
                    var temp = alarmeVazaoMinima;
                    alarmeVazaoMinima = null;
                    await DescadastarAlarmeResumido(temp).NoSync();
                }
            }

            // Flow stopped is raised only on top of an already registered minimum-flow alarm. It
            // fires when any product's flow falls below its electronic minimum, scaled by the same
            // width ratio. It is registered immediately, without its own Temp stage.
            if (StatusControladorEditavel.Status && alarmeVazaoMinima != null
                                                 && ((SensoresEditavel.VazaoLpmP1.Valor < proporcao * LpmMinimoEletronicaP1) ||
                                                     (SensoresEditavel.VazaoLpmP2.Valor < proporcao * LpmMinimoEletronicaP2) ||
                                                     (SensoresEditavel.VazaoLpmP3.Valor < proporcao * LpmMinimoEletronicaP3)))
            {
                if (alarmeFluxoParado == null)
                    alarmeFluxoParado = await CadastarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.FluxoParado).NoSync();
            }
            else if (alarmeFluxoParado != null)
            {
                var temp = alarmeFluxoParado;
                alarmeFluxoParado = null;
                await DescadastarAlarmeResumido(temp).NoSync();
            }

            // With the controller off, a flow above the scaled maximum means the valve did not
            // close. This shares the Temp and registered fields with the 0.1 L/min block further
            // down.
            if (!StatusControladorEditavel.Status &&
                ((SensoresEditavel.VazaoLpmP1.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP1 &&
                  ParametrosEditaveis.VazaoMaximoP1 > 0)
                 || (SensoresEditavel.VazaoLpmP2.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP2 &&
                     ParametrosEditaveis.VazaoMaximoP2 > 0)
                 || (SensoresEditavel.VazaoLpmP3.Valor > proporcao * ParametrosEditaveis.VazaoMaximoP3 &&
                     ParametrosEditaveis.VazaoMaximoP3 > 0
                    )))
            {
                if (alarmeValvulaNaoFechaTemp != null)
                {
                    if (alarmeValvulaNaoFecha == null && alarmeValvulaNaoFechaTemp.Duracao > AlarmTimer)
                        alarmeValvulaNaoFecha = await CadastarAlarmeResumido(alarmeValvulaNaoFechaTemp).NoSync();
                }
                else
                {
                    alarmeValvulaNaoFechaTemp = CriarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.ValvulaNaoFecha);
                }
            }
            // With the controller off, the 0.1 L/min check below decides whether the pending alarm
            // is kept.
            else if (StatusControladorEditavel.Status)
            {
                alarmeValvulaNaoFechaTemp = null;
                if (alarmeValvulaNaoFecha != null)
                {
                    var temp = alarmeValvulaNaoFecha;
                    alarmeValvulaNaoFecha = null;
                    await DescadastarAlarmeResumido(temp).NoSync();
                }
            }

            // Dose out of target needs the vehicle to be moving (above 0.01) and the controller to
            // be on. Any product's aggregate error outside ±Desvio counts; for example, a Desvio
            // of 10 flags errors above 10 or below −10.
            if (StatusControlador.SensorPosicao.Velocidade.Value > 0.01f &&
                StatusControladorEditavel.Status && (
                    SensoresEditavel.ErroDaDoseP1.Valor > MetasSensor.ErroDaDoseP1.Desvio ||
                    SensoresEditavel.ErroDaDoseP1.Valor < -MetasSensor.ErroDaDoseP1.Desvio ||
                    SensoresEditavel.ErroDaDoseP2.Valor > MetasSensor.ErroDaDoseP2.Desvio ||
                    SensoresEditavel.ErroDaDoseP2.Valor < -MetasSensor.ErroDaDoseP2.Desvio ||
                    SensoresEditavel.ErroDaDoseP3.Valor > MetasSensor.ErroDaDoseP3.Desvio ||
                    SensoresEditavel.ErroDaDoseP3.Valor < -MetasSensor.ErroDaDoseP3.Desvio))
            {
                if (alarmeDoseForaDaMetaTemp != null)
                {
                    if (alarmeDoseForaDaMeta == null && alarmeDoseForaDaMetaTemp.Duracao > AlarmTimer)
                        alarmeDoseForaDaMeta = await CadastarAlarmeResumido(alarmeDoseForaDaMetaTemp).NoSync();
                }
                else
                {
                    alarmeDoseForaDaMetaTemp = CriarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.DoseForaDaMeta);
                
                }
            }
            else
            {
                alarmeDoseForaDaMetaTemp = null;
                if (alarmeDoseForaDaMeta != null)
                {
                    var temp = alarmeDoseForaDaMeta;
                    alarmeDoseForaDaMeta = null;
                    await DescadastarAlarmeResumido(temp).NoSync();
                }
            }

            // Runs after the maximum-flow valve check in the same pass. With the controller off,
            // any flow above 0.1 L/min keeps or advances the pending valve alarm, and anything
            // lower discards it.
            if (!StatusControladorEditavel.Status &&
                (SensoresEditavel.VazaoLpmP1.Valor > 0.1f || SensoresEditavel.VazaoLpmP2.Valor > 0.1f || SensoresEditavel.VazaoLpmP3.Valor > 0.1f))
            {
                if (alarmeValvulaNaoFechaTemp != null)
                {
                    if (alarmeValvulaNaoFecha == null && alarmeValvulaNaoFechaTemp.Duracao > AlarmTimer)
                        alarmeValvulaNaoFecha = await CadastarAlarmeResumido(alarmeValvulaNaoFechaTemp).NoSync();
                }
                else
                {
                    alarmeValvulaNaoFechaTemp=CriarAlarmeResumido(FabricaIdentidadeAlarmePulverizacao.ValvulaNaoFecha);
                }
            }
            else
            {
                alarmeValvulaNaoFechaTemp = null;
                if (alarmeValvulaNaoFecha != null)
                {
                    var temp = alarmeValvulaNaoFecha;
                    alarmeValvulaNaoFecha = null;
                    await DescadastarAlarmeResumido(temp).NoSync();
                }
            }
        }
        finally
        {
            // Resets the flag so that the next ChecandoAlarmes call can run.
            Atualizando = false;
        }
    }

    /// <summary>
    /// A work session is a precondition, since the time indicators below read it.
    /// </summary>
    protected override async Task TrocouPosicao(CancellationToken cancellationToken)
    {
        Requires.NotNull(SessaoDeTrabalho, nameof(SessaoDeTrabalho));
        await base.TrocouPosicao(cancellationToken).WithSync();
        // Consumption is booked only while the controller is on. A null tank level stays null,
        // because lifted arithmetic gives null and the comparison with 0 is false.
        if (StatusControlador.Status)
        {
            // Levels are clamped at zero. For example, 500 − 8 gives 492, while 5 − 8 gives 0.
            Indicadores.NivelTanqueP1 = Indicadores.NivelTanqueP1 - ConsumidoP1 < 0 ? 0 : Indicadores.NivelTanqueP1 - ConsumidoP1;
            Indicadores.NivelTanqueP2 = Indicadores.NivelTanqueP2 - ConsumidoP2 < 0 ? 0 : Indicadores.NivelTanqueP2 - ConsumidoP2;
            Indicadores.NivelTanqueP3 = Indicadores.NivelTanqueP3 - ConsumidoP3 < 0 ? 0 : Indicadores.NivelTanqueP3 - ConsumidoP3;
            Indicadores.TotalAplicadoP1 = Indicadores.TotalAplicadoP1 + ConsumidoP1;
            Indicadores.TotalAplicadoP2 = Indicadores.TotalAplicadoP2 + ConsumidoP2;
            Indicadores.TotalAplicadoP3 = Indicadores.TotalAplicadoP3 + ConsumidoP3;
            // The area covered since the last position is added in hectares.
            Indicadores.AreaTrabalhada = Indicadores.AreaTrabalhada +
                                         (float)StatusControlador.Area.ToHectare().Value;
            ConsumidoP1 = 0f;
            ConsumidoP2 = 0f;
            ConsumidoP3 = 0f;
        }
        else
        {
            // While the controller is off, the cached theoretical flows are reset.
            lpmTeoricoP1 = 0f;
            lpmTeoricoP2 = 0f;
            lpmTeoricoP3 = 0f;
        }

         Indicadores.PorcentagemQualidade = PorcentagemQualidade;
         Indicadores.TempoTrabalhado = SessaoDeTrabalho.TempoTrabalhado.Value;
         // Transit and stopped times combine their before, during and after work components.
         Indicadores.TempoTranslado = (SessaoDeTrabalho.TempoTransladoAntesTrabalho + SessaoDeTrabalho.TempoTransladoDuranteTrabalho + SessaoDeTrabalho.TempoTransladoDepoisTrabalho).Value;
         Indicadores.TempoParado = (SessaoDeTrabalho.TempoParadoAntesTrabalho + SessaoDeTrabalho.TempoParadoDuranteTrabalho + SessaoDeTrabalho.TempoParadoDepoisTrabalho).Value;
         // Area times 3600 divided by a time in seconds gives hectares per hour; for example, 12
         // ha over 7200 s is 6 ha/h. Each rate is 0 when its divisor is not positive.
         Indicadores.RendimentoQualidade = TempoTrabalhadoMetaOk.Value <= 0
             ? 0
             : Indicadores.AreaTrabalhada * 3600 / TempoTrabalhadoMetaOk.Value;
         Indicadores.RendimentoTrabalhado = !(Indicadores.TempoTrabalhado > 0)
             ? 0
             : Indicadores.AreaTrabalhada * 3600 / Indicadores.TempoTrabalhado;
         Indicadores.RendimentoTotal = !(Indicadores.TempoTrabalhado + Indicadores.TempoTranslado + Indicadores.TempoParado > 0)
             ? 0
             : Indicadores.AreaTrabalhada * 3600 / (Indicadores.TempoTrabalhado + Indicadores.TempoTranslado + Indicadores.TempoParado);
        // The session's indicator collection is rebuilt from the updated indicators.
        SessaoDeTrabalho.ColecaoValorIndicador = ServicoIndicadorPulverizacao.ObterColecao(Indicadores);
        // The base handler runs a second time, now with ColecaoValorIndicador already set on the
        // session.
        await base.TrocouPosicao(cancellationToken).WithSync();
    }


    /// <summary>
    /// Tracks the valve communication alarm: it refreshes the alarm's duration, registers it while
    /// the electronics are not configured, and removes it once they are.
    /// </summary>
    protected override async Task ConfiguracaoEletronicaControladorAlterada()
    {
        if (alarmeValvulaSemComunicacao != null)
            alarmeValvulaSemComunicacao.Duracao = StatusControlador.DataHora - alarmeValvulaSemComunicacao.Identidade.DataHora;
        if (!Configurado)
        {
            if (alarmeValvulaSemComunicacao == null)
                alarmeValvulaSemComunicacao = await CadastarAlarmeResumidoComErro(FabricaIdentidadeAlarmePulverizacao.ValvulaSemComunicacao).NoSync();
        }
        else if (alarmeValvulaSemComunicacao != null)
        {
            var temp = alarmeValvulaSemComunicacao;
            alarmeValvulaSemComunicacao = null;
            await DescadastarAlarmeResumidoComErroBanco(temp).NoSync();
        }
    }

    /// <summary>
    /// Thin wrapper used for the alarms that are registered without debounce. It returns the record
    /// that CadastarAlarmeResumido produces.
    /// </summary>
    private async Task<ApontamentoAlarmeResumido> CadastarAlarmeResumidoComErro(IdentidadeAlarme identidadeAlarme)
    {
        return await CadastarAlarmeResumido(identidadeAlarme).NoSync();
    }

    /// <summary>
    /// Thin wrapper that passes through the boolean result of DescadastarAlarmeResumido.
    /// </summary>
    private async Task<bool> DescadastarAlarmeResumidoComErroBanco(ApontamentoAlarmeResumido alarmeResumido)
    {
        return await DescadastarAlarmeResumido(alarmeResumido).NoSync();
    }

    /// <summary>
    /// Sets each non-null alarm's Duracao to the live status time minus the time in its identity.
    /// For the Temp alarms, this value drives the AlarmTimer comparison.
    /// </summary>
    private void AtualizarDuracaoAlarme()
    {
        if (!alarmeLpmMaximoTemp.IsNull())
            alarmeLpmMaximoTemp.Duracao = StatusControlador.DataHora - alarmeLpmMaximoTemp.Identidade.DataHora;

        if (!alarmeLpmMinimoTemp.IsNull())
            alarmeLpmMinimoTemp.Duracao = StatusControlador.DataHora - alarmeLpmMinimoTemp.Identidade.DataHora;

        if (!alarmeValvulaNaoFechaTemp.IsNull())
            alarmeValvulaNaoFechaTemp.Duracao = StatusControlador.DataHora - alarmeValvulaNaoFechaTemp.Identidade.DataHora;

        if (!alarmeDoseForaDaMeta.IsNull())
            alarmeDoseForaDaMeta.Duracao = StatusControlador.DataHora - alarmeDoseForaDaMeta.Identidade.DataHora;

        if (!alarmeFluxoParado.IsNull())
            alarmeFluxoParado.Duracao = StatusControlador.DataHora - alarmeFluxoParado.Identidade.DataHora;

        if (!alarmeCapacidadeDoTanque.IsNull())
            alarmeCapacidadeDoTanque.Duracao = StatusControlador.DataHora - alarmeCapacidadeDoTanque.Identidade.DataHora;

        if (!alarmeVazaoMaxima.IsNull())
            alarmeVazaoMaxima.Duracao = StatusControlador.DataHora - alarmeVazaoMaxima.Identidade.DataHora;

        if (!alarmeMudaSolucaoGps.IsNull())
            alarmeMudaSolucaoGps.Duracao = StatusControlador.DataHora - alarmeMudaSolucaoGps.Identidade.DataHora;

        if (!alarmeVazaoMinima.IsNull())
            alarmeVazaoMinima.Duracao = StatusControlador.DataHora - alarmeVazaoMinima.Identidade.DataHora;

        if (!alarmeValvulaNaoFecha.IsNull())
            alarmeValvulaNaoFecha.Duracao = StatusControlador.DataHora - alarmeValvulaNaoFecha.Identidade.DataHora;

        if (!alarmeValvulaSemComunicacao.IsNull())
            alarmeValvulaSemComunicacao.Duracao = StatusControlador.DataHora - alarmeValvulaSemComunicacao.Identidade.DataHora;

        if (!alarmePerdaSinalGps.IsNull())
            alarmePerdaSinalGps.Duracao = StatusControlador.DataHora - alarmePerdaSinalGps.Identidade.DataHora;

        if (!alarmeDoseForaDaMetaTemp.IsNull())
            alarmeDoseForaDaMetaTemp.Duracao = StatusControlador.DataHora - alarmeDoseForaDaMetaTemp.Identidade.DataHora;
    }

    /// <summary>
    /// Theoretical flow in L/min for a given dose, using the filtered speed and the working width,
    /// clamped to the flow limits.
    /// </summary>
    private float LpmTeoricoInterno(float dose, float min, float max)
    {
        double largura = Largura.Value;
        // null and false both select section width and scale the limits, matching the proportion
        // used in ChecandoAlarmes.
        if (!Parametros.RetornoCalibradoP1 ?? true)
        {
            largura = LarguraSecoess.Value;
            double proporcao = largura / Largura.Value;
            min = (float)(proporcao * min);
            max = (float)(proporcao * max);
        }

        // Dividing by 3.6 and multiplying by 60 turns a speed in km/h into metres per minute.
        // Times the width and divided by 10⁴, that gives hectares per minute, and times the dose,
        // litres per minute. For example, dose 100, 18 km/h and 20 m give 60 L/min.
        var lpmTeorico = (float)((dose * SensoresFiltrado.Velocidade.Value / 3.6f * 60f * largura) / 1e4);
        // A zero result stays zero, and only positive results are raised to the minimum. For
        // example, 40 with a minimum of 50 becomes 50. The maximum is ignored when it is not
        // positive.
        if (lpmTeorico < min && lpmTeorico > 0)
            lpmTeorico = min;
        if (lpmTeorico > max && max > 0)
            lpmTeorico = max;
        return lpmTeorico;
    }

    /// <summary>
    /// Inverse of the flow formula in LpmTeoricoInterno: dose = L/min × 600 / (width × speed).
    /// </summary>
    private float CalcularDoseReal(float lpm, double largura)
    {
        var divisorNulo = largura == 0 || SensoresFiltrado.Velocidade.Value < 0.0001f; // evita divisão por zero
        var dose = divisorNulo ? 0f : (float)((lpm * 600) / (largura * SensoresFiltrado.Velocidade.Value));
        return dose;
    }
}
