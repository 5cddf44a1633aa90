// The host's part: the container from the registration with the host's Bus, dialog, UI context
// and navigation; a simulated microcontroller with a three-section boom; the controller model of
// the type given on the command line (default LiquidoProduto1Incremental) from the factory,
// configured automatically and started; position steps spraying at a speed; the doses, tank levels
// and open alarms; then the tank refill and simulation screens resolved from the container and run
// on the model; the finish.
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Framework.Infraestrutura.DependencyInversion;
using Solribex.Infraestrutura.Dependency;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioBiblioteca.BibliotecaMensagem;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.DependencyInversion;
using Solribex.Maquina.Embarcado;
using Solribex.Maquina.Mensagens;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Presentation.View;

const float Velocidade = 10f, Tanque = 600f;
float[] doses = [100f, 50f, 200f];

var tipo = args.Length > 0 ? Enum.Parse<IdentidadeTipoControladorPulverizacao>(args[0]) : IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental;
var relogio = new Relogio(DateTimeOffset.Now);

var bus = new Bus();
var dialogo = new MessageDialog();
var container = new Container(new LiquidoControladorModeloApresentacaoContainerRegistration(), new ImmutableContainerBuilder([
    ImmutableContainerBuilder.CreateInstance(bus),
    ImmutableContainerBuilder.CreateInstance(dialogo),
    ImmutableContainerBuilder.CreateInstance<SynchronizationContext>(new ContextoDaTela()),
    ImmutableContainerBuilder.CreateInstance(new NavigationController())]));

using var micro = new MicrocontroladorSimulado(bus, controladoresFluxoIncremental: 3, controladoresFluxo: 3, saidasPonteH: 16,
    relogio: relogio);
using var controlador = container.Resolve<FabricaControladorLiquido>().Criar(tipo);
controlador.DispositivoControlando = new DispositivoControlandoComponente(new Metre(6), new Metre(6), new Metre(6));

int produtos = controlador.GetType().Name switch { var n when n.Contains("Produto3") => 3, var n when n.Contains("Produto2") => 2, var n when n.Contains("Produto1") => 1, _ => 0 };
doses = doses.Select((dose, i) => i < produtos ? dose : 0f).ToArray();
Console.WriteLine($"{controlador.GetType().Name}: {produtos} product(s)");
controlador.ParametrosEditaveis.TanqueP1 = controlador.ParametrosEditaveis.TanqueP2 = controlador.ParametrosEditaveis.TanqueP3 = Tanque;
await controlador.SalvarConfiguracao();
Console.WriteLine($"Automatic configuration: {await controlador.ConfigurarAutomaticamente(default)}");
await controlador.Iniciar();
Console.WriteLine($"Configured: {controlador.Configurado}");

await controlador.AbastecerTanque(Tanque, Tanque, Tanque);
controlador.TrocarComando(doses[0], doses[1], doses[2]);
controlador.StatusControladorEditavel.Status = true;
foreach (var secao in controlador.StatusControladorEditavel.Secoes)
    secao.Status = true;

// One reading a second; the electronics report their flow just before each reading.
for (int passo = 0; passo < 10; passo++)
    await Passo();

Console.WriteLine($"Target doses {string.Join(" / ", doses)} L/ha at {Velocidade} km/h over {controlador.Largura.Value} m");
for (int i = 0; i < controlador.SensoresSecaoEditavel.Count; i++)
{
    var s = controlador.SensoresSecaoEditavel[i];
    Console.WriteLine($"  section {i + 1}: {s.VazaoLpmP1:0.00} / {s.VazaoLpmP2:0.00} / {s.VazaoLpmP3:0.00} L/min, dose {s.DoseRealP1:0.0} / {s.DoseRealP2:0.0} / {s.DoseRealP3:0.0} L/ha");
}
var ind = controlador.Indicadores;
Console.WriteLine($"Tanks {ind.NivelTanqueP1:0.00} / {ind.NivelTanqueP2:0.00} / {ind.NivelTanqueP3:0.00} of {Tanque} L");
var abertos = await ServicoApontamentoAlarmeResumido.ObterAbertos(bus, controlador.DispositivoAplicando.Identidade.IdentidadeDispositivo);
Console.WriteLine($"Open alarms: {(abertos.Length == 0 ? "none" : string.Join(", ", abertos.Select(a => BibliotecaMensagemAlarme.Obter(a.Identidade.IdentidadeAlarme).Nome)))}");

// Tank refill: the first tank, with no amount typed, is filled to its capacity.
var abastecer = container.Resolve<ModeloApresentacaoAbastecerTanque>();
await abastecer.Run(controlador);
Console.WriteLine("Tank refill screen:");
foreach (var linha in abastecer.ProdutosTanque)
    Console.WriteLine($"  {linha.Nome}: {linha.TanqueAtualEmLitros:0.00} of {linha.Capacidade} L ({linha.TanqueAtualPorcentagem:0.0} %)");
if (abastecer.ProdutosTanque.Count > 0)
{
    abastecer.ProdutosTanque[0].Selecionado = true;
    await ((SynchronizedCommand)abastecer.ComandoAbastecer).ExecuteAsync(null);
    Console.WriteLine($"  refilled: tank 1 now {controlador.Indicadores.NivelTanqueP1:0.00} L");
}
await abastecer.Finish();

// Simulation: the host pauses the controller while the screen drives the electronics.
ModeloApresentacaoSimulacaoBase simulacao = tipo switch
{
    IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental or IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental
        or IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental => container.Resolve<ModeloApresentacaoSimulacaoIncremental>(),
    IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional or IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional
        or IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional => container.Resolve<ModeloApresentacaoSimulacaoPosicional>(),
    _ => null,
};
if (simulacao is not null)
{
    controlador.Pausado = true;
    await simulacao.Run(controlador);
    await ((SynchronizedCommand)simulacao.ComandoAlterarStatusTodasSecoes).ExecuteAsync(null);
    await ((SynchronizedCommand)simulacao.ComandoIncrementarVelocidade).ExecuteAsync(null);
    await micro.PublicarStatus();
    Console.WriteLine($"Simulation screen at {simulacao.VelocidadeSimulada} km/h:");
    foreach (var produto in simulacao.Produtos)
        Console.WriteLine($"  {produto.Nome}: dose {produto.DoseTeorica} L/ha, theoretical {produto.LitrosPorMinutoTeorico:0.00} L/min, read {produto.LitrosPorMinuto:0.00} L/min, applied {produto.DosagemAplicada:0.0} L/ha");
    await simulacao.Finish();
    controlador.Pausado = false;
}

await controlador.Finalizar();
Console.WriteLine("Finished.");

async Task Passo()
{
    relogio.Agora += TimeSpan.FromSeconds(1);
    await micro.PublicarStatus();
    await controlador.AtualizarPosicao(new Posicao(-22.0, -47.0), new KilometrePerHour(Velocidade),
        CoarseSolribexEpochDateTime.FromDateTime(relogio.Agora.LocalDateTime), EnumTipoQualidadeSensorPosicao.RtkFixo);
}

/// <summary>The clock of the electronics and of the readings, moved one second a step.</summary>
internal sealed class Relogio(DateTimeOffset inicio) : TimeProvider
{
    public DateTimeOffset Agora { get; set; } = inicio;

    public override DateTimeOffset GetUtcNow() => Agora;
}

/// <summary>The screens' UI context: this console has one thread of its own, so a post runs at once.</summary>
internal sealed class ContextoDaTela : SynchronizationContext
{
    public override void Post(SendOrPostCallback d, object state) => d(state);

    public override SynchronizationContext CreateCopy() => this;
}
