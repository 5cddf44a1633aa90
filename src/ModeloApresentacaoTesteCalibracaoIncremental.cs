/*
 * Adapts the calibration-test base model to incremental-flow sprayer controllers by supplying the
 * bus messages the base calls at each stage. A run is accepted only for the three incremental
 * controller identities. Data loading fetches the theoretical controller and takes its FlowmeterK
 * as the current pulse count. Commands carry the theoretical liters, and status events from the
 * main flow controller feed the base reading logic. Saving writes the new pulse count to the
 * theoretical controller first, then to the real controller if it can be read.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.DispositivosControlando.Cadastros.ComponentesPropriedades.FluxoIncremental.Cadastros.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.ControladoresPulverizacao.ControladoresBase.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosProprios.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public class ModeloApresentacaoTesteCalibracaoIncremental : ModeloApresentacaoTesteCalibracaoBase
{
	/// <summary>
	/// Set in ObterDadosEspecificos. SalvarPulsos edits and resends its Configuracao, so data
	/// loading must run before saving.
	/// </summary>
	private ControladorFluxoIncrementalTeorico controladorIncrementalTeorico;

	//==============================================================================

	public ModeloApresentacaoTesteCalibracaoIncremental(Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController) : base(bus, messageDialog, synchronizationContext, navigationController)
	{
	}

	//==============================================================================

	protected override Task OnRunStarting(ModeloControladorPulverizacao input)
	{
		// The stored identity value is cast to the enum so it can be pattern-matched below.
		var identidade = (IdentidadeTipoControladorPulverizacao)input.IdentidadeTipoControlador.Valor;
		if (identidade is not (IdentidadeTipoControladorPulverizacao.FluxoIncremental
			or IdentidadeTipoControladorPulverizacao.TanquePulverizacaoFluxoIncremental
			or IdentidadeTipoControladorPulverizacao.RetornoPulverizacaoFluxoIncremental))
		{
			// Any other controller type is reported as a failed operation, with an argument error
			// naming input.
			Validation.Verify.FailOperation("Identidade do controlador deve ser incremental para teste de calibração incremental", new ArgumentException(null, nameof(input)));
		}
		return base.OnRunStarting(input);
	}

	//==============================================================================

	protected override IDisposable RegistrarEvento(IdentidadeTipoControladorPulverizacao tipoControlador)
	{
		// The returned registration handle goes back to the base class, which owns its lifetime.
		return Bus.RegisterEventHandler<StatusControladorFluxoIncrementalAlterado>(EventoStatusControladorFluxoIncrementalAlterado);
	}

	//==============================================================================

	protected override async Task ObterDadosEspecificos()
	{
		// The theoretical controller has its own identity, resolved from the controlled device and
		// product index. It differs from IdentidadeControladorFluxoPrincipal, which addresses the
		// real controller.
		var identidadeControladorTeoricoFluxoPrincipal = ObterControladorTeoricoFluxoPrincipal(ModeloControlador.DispositivoControlando, IndiceProduto);
	
		// Obter configuração teórica para recuperar os pulsos atuais
		var controlador = await Bus.Send(new ObterControladorFluxoIncrementalTeorico(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeControladorTeoricoFluxoPrincipal)).WithSync();
		controladorIncrementalTeorico = controlador.GetValue();
		// The theoretical FlowmeterK is the baseline pulse value the test compares against.
		PulsosAtuais = controladorIncrementalTeorico.Configuracao.FlowmeterK;
	}

	//==============================================================================

	protected override async Task<bool> EnviarComandoControladorFluxo(bool parar = false)
	{
		// A stop sends a command built without liters. Otherwise the command carries the
		// theoretical liters target.
		var comando = !parar ? new ComandoControladorFluxoIncremental(LitrosTeorico) : new ComandoControladorFluxoIncremental();
		var avisos = await Bus.Send(new AlterarComandoControladorFluxoIncremental(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, IdentidadeControladorFluxoPrincipal, comando)).WithSync();
		// Success requires an empty warning set, so any warning flag yields false.
		return avisos == AvisosControladorFluxoIncremental.Nenhum;
	}

	//==============================================================================

	protected override async Task<bool> SalvarPulsos()
	{
		var identidadeControladorTeoricoFluxoPrincipal = ObterControladorTeoricoFluxoPrincipal(
			ModeloControlador.DispositivoControlando,
			IndiceProduto);
		// 1. Atualizar controlador TEÓRICO
		controladorIncrementalTeorico.Configuracao.FlowmeterK = NovoPulsos;
		// NovoPulsos is written into the cached configuration before sending. The cached object
		// keeps the new value even if this send returns warnings.
		var avisosTeorico = await Bus.Send(
			new ConfigurarControladorFluxoIncrementalTeorico(
				ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
				identidadeControladorTeoricoFluxoPrincipal,
				controladorIncrementalTeorico.Configuracao)).WithSync();

		// The real controller is left untouched when the theoretical save fails.
		if (avisosTeorico != AvisosControladorFluxoIncrementalTeorico.Nenhum)
		{
			await MessageDialog.ShowAsync($"Falha ao salvar teorico: {avisosTeorico}", "Falha", EventLevel.Error).WithSync();
			return false;
		}

		// 2. Tentar atualizar controlador REAL
		var controladorRealResult = await Bus.Send(
			new ObterControladorFluxoIncremental(
				ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
				IdentidadeControladorFluxoPrincipal,
				incluirConfiguracao: true,
				incluirTabela: true)).WithSync();

		// If the real controller cannot be read, the method skips this block and still returns
		// true, with only the theoretical value saved.
		if (controladorRealResult.TryGetValue(out var controladorReal, out _))
		{
			// The controller was fetched with configuration and table. Only FlowmeterK changes,
			// and the rest of the configuration is sent back as read.
			controladorReal.Configuracao.FlowmeterK = NovoPulsos;
			var avisosReal = await Bus.Send(
				new ConfigurarControladorFluxoIncremental(
					ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
					IdentidadeControladorFluxoPrincipal,
					controladorReal.Configuracao)).WithSync();

			if (avisosReal != AvisosControladorFluxoIncremental.Nenhum)
			{
				await MessageDialog.ShowAsync($"Falha ao salvar: {avisosReal}", "Falha", EventLevel.Error).WithSync();
				return false;
			}
		}

		// True means the theoretical save succeeded and the real controller was either saved
		// without warnings or could not be read.
		return true;
	}

	//==============================================================================

	private Task EventoStatusControladorFluxoIncrementalAlterado(
		StatusControladorFluxoIncrementalAlterado notification,
		CancellationToken cancellationToken)
	{
		// Events are ignored until a test is running, and also when they come from a component
		// other than the main flow controller.
		if (!TesteIniciado || IdentidadeControladorFluxoPrincipal != notification.IdentidadeComponente)
			return Task.CompletedTask;

		var status = notification.StatusControladorFluxoIncremental;
		// The filtered flow rate and the raw flow rate, both in liters per minute, are passed in
		// that order.
		return ProcessarLeituraFluxo(status.LitrosPorMinutoFiltrado, status.LitrosPorMinuto);
	}
}
