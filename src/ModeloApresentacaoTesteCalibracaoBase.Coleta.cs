using System;
using System.Linq;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoTesteCalibracaoBase
{
    /// <summary>
    /// Loads what the test needs for the selected product from the controller model: its index,
    /// main flow controller, general valve and its inversion, section valves (H-bridge or
    /// transistor, as the first section has), dose, simulated speed, working width and nozzle count.
    /// </summary>
    private void ObterDadosCalibracaoBase()
    {
        Validation.Requires.NotNull(ModeloControlador, nameof(ModeloControlador));

        var dispositivo = ModeloControlador.DispositivoControlando;
        var parametros = ModeloControlador.Parametros;

        // Products are matched by name, so two products with the same name take the first index.
        this.IndiceProduto = Math.Max(0, this.Produtos.IndexOf(this.ProdutoSelecionado));
        this.QtdProdutos = this.Produtos.Count;
        this.TipoControlador = (IdentidadeTipoControladorPulverizacao)ModeloControlador.IdentidadeTipoControlador.Valor;

        this.IdentidadeControladorFluxoPrincipal = ObterControladorFluxoPrincipal(dispositivo, this.IndiceProduto);
        this.IdentidadeValvulaGeral = ObterControladorValvulaGeral(dispositivo, this.IndiceProduto);
        // The valves are taken once here, so switching product later does not change the list in
        // use by a running command.
        this.IdentidadeValvulas = dispositivo.SecoesComponente.Count > 0 && UsaPonteH(dispositivo.SecoesComponente[0])
            ? ObterTodasValvulasPonteH(dispositivo.SecoesComponente, this.IndiceProduto).ToArray()
            : ObterTodasValvulasTransistor(dispositivo.SecoesComponente, this.IndiceProduto).ToArray();

        switch (this.IndiceProduto)
        {
            case 0:
                this.inverterValvulaGeral = parametros.InverterValvulaP1 ?? false;
                this.DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP1 ?? 0f;
                this.QuantidadeBicos = parametros.QuantidadeDeBicosP1 ?? 0f;
                break;
            case 1:
                this.inverterValvulaGeral = parametros.InverterValvulaP2 ?? false;
                this.DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP2 ?? 0f;
                this.QuantidadeBicos = parametros.QuantidadeDeBicosP2 ?? 0f;
                break;
            case 2:
                this.inverterValvulaGeral = parametros.InverterValvulaP3 ?? false;
                this.DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP3 ?? 0f;
                this.QuantidadeBicos = parametros.QuantidadeDeBicosP3 ?? 0f;
                break;
        }

        // With no saved simulated speed the test asks the operator for one before it starts.
        this.VelocidadeSimulada = parametros.VelocidadeSimulada ?? 0f;
        // The test runs the whole boom, so the theoretical flow is for its full width.
        this.LarguraAplicacao = (float)ModeloControlador.Largura.Value;
    }

    /// <summary>
    /// Adds one sample: the millilitres collected from one nozzle over TempoTeste seconds, as litres
    /// per minute. Example: 500 mL in 30 s gives 0.5 L * 60 / 30 = 1 L/min. The samples' mean is kept
    /// in MediaColetas, and NovoPulsos is the flowmeter constant that makes the flowmeter read what
    /// the nozzles delivered: the current pulses times the flowmeter's mean reading over the mean
    /// sample times the nozzle count. Example: 100 pulses/L, flowmeter 22 L/min, 20 nozzles at
    /// 1 L/min gives 100 * 22 / 20 = 110 pulses/L. An empty amount or no test time adds nothing.
    /// </summary>
    private void AdicionarColeta()
    {
        if (this.MlColetado is null or <= 0 || this.TempoTeste <= 0)
            return;

        var litrosPorMinuto = this.LitrosColetados * 60f / this.TempoTeste;
        this.Coletas.Add(litrosPorMinuto);
        this.MediaColetas = this.Coletas.Average();
        this.NovoPulsos = this.PulsosAtuais * this.LitrosMedio / (this.MediaColetas * this.QuantidadeBicos);

        // The field is cleared for the next sample; adding stays off until an amount is typed.
        this.MlColetado = null;
        this.AdicionarColetaHabilitar = false;
    }
}
