using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;
using Solribex.Maquina.Embarcado;
using Solribex.Maquina.Mensagens;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;

/// <summary>A clock the test moves by hand.</summary>
internal sealed class Relogio : TimeProvider
{
    public DateTimeOffset Agora { get; set; } = new(2026, 3, 5, 12, 0, 0, TimeSpan.Zero);

    public override DateTimeOffset GetUtcNow() => Agora;
}

/// <summary>Runs what is posted to it at once, so a screen's posted updates are done when the call returns.</summary>
internal sealed class ContextoImediato : SynchronizationContext
{
    public override void Post(SendOrPostCallback d, object state) => d(state);

    public override void Send(SendOrPostCallback d, object state) => d(state);

    public override SynchronizationContext CreateCopy() => this;
}

/// <summary>
/// The host's part for a controller model: the Bus, the simulated microcontroller, the controller
/// with its device, and position steps of a manual clock.
/// </summary>
internal sealed class Bancada : IDisposable
{
    private Bancada(ModeloControladorPulverizacao controlador, Bus bus, MicrocontroladorSimulado micro, Relogio relogio)
    {
        Controlador = controlador;
        Bus = bus;
        Micro = micro;
        Relogio = relogio;
    }

    public Bus Bus { get; }

    public MicrocontroladorSimulado Micro { get; }

    public Relogio Relogio { get; }

    public ModeloControladorPulverizacao Controlador { get; }

    public SynchronizationContext Contexto { get; } = new ContextoImediato();

    public MessageDialog Dialogo { get; } = new();

    public NavigationController Navegacao { get; } = new();

    /// <summary>A screen built as the host builds it.</summary>
    public T Tela<T>() => (T)Activator.CreateInstance(typeof(T), Bus, Dialogo, Contexto, Navegacao);

    /// <summary>
    /// A controller of the type from the factory, on a microcontroller with what every type needs:
    /// three flow controllers of each kind and H-bridges for three products on every section.
    /// </summary>
    public static async Task<Bancada> Criar(IdentidadeTipoControladorPulverizacao tipo, float[] larguras = null, bool iniciar = true)
    {
        var bus = new Bus();
        var relogio = new Relogio();
        int secoes = (larguras ?? [6f, 6f, 6f]).Length;
        var micro = NovoMicro(bus, relogio, fluxosIncrementais: 3, fluxos: 3, pontesH: 3 * (secoes + 1) + 4);
        var controlador = new FabricaControladorLiquido(bus, new ContextoImediato()).Criar(tipo);
        return await Preparar(controlador, bus, micro, relogio, larguras, true, iniciar);
    }

    public static MicrocontroladorSimulado NovoMicro(Bus bus, Relogio relogio, int fluxosIncrementais = 1, int fluxos = 0, int pontesH = 7, int transistores = 0)
        => new(bus, fluxosIncrementais, fluxos, pontesH, transistores, relogio: relogio);

    /// <summary>Product 1 incremental on a boom of the given section widths (three of 6 m by default).</summary>
    public static async Task<Bancada> Criar(float[] larguras = null, int pontesH = 7, bool configurar = true, bool iniciar = true)
    {
        var bus = new Bus();
        var relogio = new Relogio();
        var micro = NovoMicro(bus, relogio, pontesH: pontesH);
        var controlador = new ControladorLiquidoProduto1Incremental(bus, new SynchronizationContext());
        return await Preparar(controlador, bus, micro, relogio, larguras, configurar, iniciar);
    }

    public static async Task<Bancada> Preparar(ModeloControladorPulverizacao controlador, Bus bus, MicrocontroladorSimulado micro, Relogio relogio,
        float[] larguras = null, bool configurar = true, bool iniciar = true)
    {
        controlador.DispositivoControlando = new DispositivoControlandoComponente((larguras ?? [6f, 6f, 6f]).Select(l => new Metre(l)).ToArray());
        var bancada = new Bancada(controlador, bus, micro, relogio);
        if (configurar)
            Assert.True(await controlador.ConfigurarAutomaticamente(default));
        if (iniciar)
            await controlador.Iniciar();
        return bancada;
    }

    /// <summary>Sprayer on with every section open, at the given dose.</summary>
    public void Pulverizar(float dose)
    {
        Controlador.TrocarComando(dose);
        Controlador.StatusControladorEditavel.Status = true;
        foreach (var secao in Controlador.StatusControladorEditavel.Secoes)
            secao.Status = true;
    }

    /// <summary>The clock moves on, the electronics report their flow, then the position sensor reads.</summary>
    public async Task Passo(float velocidade, double segundos = 1, EnumTipoQualidadeSensorPosicao qualidade = EnumTipoQualidadeSensorPosicao.RtkFixo)
    {
        Relogio.Agora += TimeSpan.FromSeconds(segundos);
        await Micro.PublicarStatus();
        await Controlador.AtualizarPosicao(new Posicao(-22, -47), new KilometrePerHour(velocidade),
            CoarseSolribexEpochDateTime.FromDateTime(Relogio.Agora.UtcDateTime), qualidade);
    }

    public async Task Passos(int quantos, float velocidade)
    {
        for (int i = 0; i < quantos; i++)
            await Passo(velocidade);
    }

    public async Task<IdentidadeAlarme[]> AlarmesAbertos()
        => (await ServicoApontamentoAlarmeResumido.ObterAbertos(Bus, Controlador.DispositivoAplicando.Identidade.IdentidadeDispositivo))
            .Select(a => a.Identidade.IdentidadeAlarme).ToArray();

    public void Dispose()
    {
        Micro.Dispose();
        Controlador.Dispose();
    }
}
