// The host's part: the Bus, the simulated microcontroller with a three-section boom, the controller
// model started on it, some position steps spraying at a speed, then the doses, tank level and open
// alarms, and the finish.
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioBiblioteca.BibliotecaMensagem;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;
using Solribex.Maquina.Embarcado;
using Solribex.Maquina.Mensagens;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.TimeDate;

const float Dose = 100f, Velocidade = 10f, Tanque = 600f;
var relogio = new Relogio(DateTimeOffset.Now);

var bus = new Bus();
using var micro = new MicrocontroladorSimulado(bus, controladoresFluxoIncremental: 1, saidasPonteH: 7, periodoStatus: Timeout.InfiniteTimeSpan, relogio: relogio);
using var controlador = new ControladorLiquidoProduto1Incremental(bus, new SynchronizationContext());
controlador.DispositivoControlando = new DispositivoControlandoComponente(new Metre(6), new Metre(6), new Metre(6));

Console.WriteLine($"Automatic configuration: {await controlador.ConfigurarAutomaticamente(default)}");
await controlador.Iniciar();
Console.WriteLine($"Configured: {controlador.Configurado}");

await controlador.AbastecerTanque(Tanque);
controlador.TrocarComando(Dose);
controlador.StatusControladorEditavel.Status = true;
foreach (var secao in controlador.StatusControladorEditavel.Secoes)
    secao.Status = true;

// One reading a second; the electronics report their flow just before each reading.
for (int passo = 0; passo < 10; passo++)
{
    relogio.Agora += TimeSpan.FromSeconds(1);
    await micro.PublicarStatus();
    await controlador.AtualizarPosicao(new Posicao(-22.0, -47.0), new KilometrePerHour(Velocidade),
        CoarseSolribexEpochDateTime.FromDateTime(relogio.Agora.LocalDateTime), EnumTipoQualidadeSensorPosicao.RtkFixo);
}

Console.WriteLine($"Target dose {Dose} L/ha at {Velocidade} km/h over {controlador.Largura.Value} m");
for (int i = 0; i < controlador.SensoresSecaoEditavel.Count; i++)
{
    var secao = controlador.SensoresSecaoEditavel[i];
    Console.WriteLine($"  section {i + 1}: {secao.VazaoLpmP1:0.00} L/min, dose {secao.DoseRealP1:0.0} L/ha, error {secao.ErroDaDoseP1:0.0} %");
}
Console.WriteLine($"Flow {controlador.SensoresEditavel.VazaoLpmP1.Valor:0.00} L/min; tank {controlador.Indicadores.NivelTanqueP1:0.00} of {Tanque} L; applied {controlador.Indicadores.TotalAplicadoP1:0.00} L");
var abertos = await ServicoApontamentoAlarmeResumido.ObterAbertos(bus, controlador.DispositivoAplicando.Identidade.IdentidadeDispositivo);
Console.WriteLine($"Open alarms: {(abertos.Length == 0 ? "none" : string.Join(", ", abertos.Select(a => BibliotecaMensagemAlarme.Obter(a.Identidade.IdentidadeAlarme).Nome)))}");

await controlador.Finalizar();
Console.WriteLine("Finished.");

/// <summary>The clock of the electronics and of the readings, moved one second a step.</summary>
internal sealed class Relogio(DateTimeOffset inicio) : TimeProvider
{
    public DateTimeOffset Agora { get; set; } = inicio;

    public override DateTimeOffset GetUtcNow() => Agora;
}
