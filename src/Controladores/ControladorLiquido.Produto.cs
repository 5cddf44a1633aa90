using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.PontosComando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

public abstract partial class ControladorLiquido
{
    /// <summary>
    /// Product N (1 to 3) of the controller: its slots on the device, the outputs the electronics
    /// gave for them, its values in the model (the ...P1, ...P2 or ...P3 members) and the driving of
    /// its valves.
    /// </summary>
    private sealed class ProdutoLiquido(ControladorLiquido modelo, int numero)
    {
        private static readonly ConfiguracaoSaidaPonteH ConfiguracaoValvulaPonteH = new(0, 100, 0, 100, 120);
        private static readonly ConfiguracaoSaidaTransistor ConfiguracaoValvulaTransistor = new(0, 100, 120);

        public int Indice => numero - 1;

        /// <summary>The main flow controller: slot 1, 3 or 5 of the device.</summary>
        public ComponenteTeorico Fluxo => numero switch { 1 => Dispositivo.ComponenteTeorico1, 2 => Dispositivo.ComponenteTeorico3, _ => Dispositivo.ComponenteTeorico5 };

        /// <summary>The main valve, an H-bridge: slot 2, 4 or 6 of the device.</summary>
        public ComponenteTeorico Geral => numero switch { 1 => Dispositivo.ComponenteTeorico2, 2 => Dispositivo.ComponenteTeorico4, _ => Dispositivo.ComponenteTeorico6 };

        /// <summary>The H-bridge valve of each section: slot 0, 2 or 4 of the section.</summary>
        public ComponenteTeorico[] SecoesPonteH => Dispositivo.SecoesComponente
            .Select(x => numero switch { 1 => x.ComponenteTeorico0, 2 => x.ComponenteTeorico2, _ => x.ComponenteTeorico4 }).ToArray();

        /// <summary>The transistor valve of each section: slot 1, 3 or 5 of the section.</summary>
        public ComponenteTeorico[] SecoesTransistor => Dispositivo.SecoesComponente
            .Select(x => numero switch { 1 => x.ComponenteTeorico1, 2 => x.ComponenteTeorico3, _ => x.ComponenteTeorico5 }).ToArray();

        public SaidaPonteH? SaidaGeral { get; private set; }

        /// <summary>The section valves when they are H-bridges (then <see cref="SaidasTransistor"/> is null).</summary>
        public SaidaPonteH[]? SaidasPonteH { get; private set; }

        /// <summary>The section valves when they are transistors (then <see cref="SaidasPonteH"/> is null).</summary>
        public SaidaTransistor[]? SaidasTransistor { get; private set; }

        /// <summary>InverterValvula swaps the directions that open and close the main valve; null counts as false.</summary>
        private bool InverterValvula => (numero switch { 1 => modelo.Parametros.InverterValvulaP1, 2 => modelo.Parametros.InverterValvulaP2, _ => modelo.Parametros.InverterValvulaP3 }).GetValueOrDefault();

        private DispositivoControlandoComponente Dispositivo => modelo.DispositivoControlando;

        private IdentidadeDispositivo DispositivoControlado => Dispositivo.Identidade.IdentidadeDispositivo;

        public void DefinirLpmMinimoEletronica(float litrosPorMinuto)
        {
            switch (numero)
            {
                case 1: modelo.LpmMinimoEletronicaP1 = litrosPorMinuto; break;
                case 2: modelo.LpmMinimoEletronicaP2 = litrosPorMinuto; break;
                default: modelo.LpmMinimoEletronicaP3 = litrosPorMinuto; break;
            }
        }

        public float LpmTeorico() => numero switch { 1 => modelo.LpmTeoricoP1(), 2 => modelo.LpmTeoricoP2(), _ => modelo.LpmTeoricoP3() };

        public void Consumir(float litros)
        {
            switch (numero)
            {
                case 1: modelo.ConsumidoP1 += litros; break;
                case 2: modelo.ConsumidoP2 += litros; break;
                default: modelo.ConsumidoP3 += litros; break;
            }
        }

        public void DefinirVazaoSecao(int secao, float litrosPorMinuto)
        {
            switch (numero)
            {
                case 1: modelo.SensoresSecaoEditavel[secao].VazaoLpmP1 = litrosPorMinuto; break;
                case 2: modelo.SensoresSecaoEditavel[secao].VazaoLpmP2 = litrosPorMinuto; break;
                default: modelo.SensoresSecaoEditavel[secao].VazaoLpmP3 = litrosPorMinuto; break;
            }
        }

        /// <summary>
        /// Obtains the product's flow controller, main valve and section valves with their stored
        /// settings and writes the settings to them. The flow controller and main valve are both
        /// required; the section valves need one of the two kinds, H-bridges winning when both are
        /// there.
        /// </summary>
        public async Task<bool> Inicializar(FluxoProdutos fluxo, CancellationToken cancellationToken)
        {
            Bus bus = modelo.Bus;
            IdentidadeDispositivo solicitante = modelo.Solicitante;
            ComponenteTeorico[] ponteHList = SecoesPonteH;
            ComponenteTeorico[] transistorList = SecoesTransistor;
            SaidaPonteHTeorica? geralTeorico = await ServicoComponenteSaidaPonteH.ObterTeorico(bus, solicitante, Geral, cancellationToken).NoSync();
            SaidaPonteHTeorica[]? ponteHTeorico = await ServicoComponenteSaidaPonteH.ObterTeorico(bus, solicitante, ponteHList, cancellationToken).NoSync();
            SaidaTransistorTeorica[]? transistorTeorico = await ServicoComponenteSaidaTransistor.ObterTeorico(bus, solicitante, transistorList, cancellationToken).NoSync();

            bool res = await fluxo.Inicializar(bus, solicitante, Indice, Fluxo, cancellationToken).NoSync();
            SaidaGeral = await ServicoComponenteSaidaPonteH.Obter(bus, solicitante, Geral, cancellationToken).NoSync();
            SaidasPonteH = await ServicoComponenteSaidaPonteH.Obter(bus, solicitante, ponteHList, cancellationToken).NoSync();
            SaidasTransistor = await ServicoComponenteSaidaTransistor.Obter(bus, solicitante, transistorList, cancellationToken).NoSync();
            if (geralTeorico == null || SaidaGeral == null) return false;

            geralTeorico.ConfiguracaoSaidaPonteH = ConfiguracaoValvulaPonteH;
            res = res && await ServicoComponenteSaidaPonteH.Configurar(bus, solicitante, [geralTeorico], [SaidaGeral], cancellationToken).NoSync();
            if (res)
                ElevarVazaoMaxima(fluxo.LpmSetPointMax(Indice));

            // The other array is cleared, so AtualizarValvulasSecao drives exactly one kind of
            // output per section.
            if (SaidasPonteH is { Length: > 0 } && ponteHTeorico is { Length: > 0 })
            {
                SaidasTransistor = null;
                foreach (SaidaPonteHTeorica ponteH in ponteHTeorico)
                    ponteH.ConfiguracaoSaidaPonteH = ConfiguracaoValvulaPonteH;
                return res && await ServicoComponenteSaidaPonteH.Configurar(bus, solicitante, ponteHTeorico, SaidasPonteH, cancellationToken).NoSync();
            }

            SaidasPonteH = null;
            if (SaidasTransistor is not { Length: > 0 } || transistorTeorico is not { Length: > 0 }) return false;
            foreach (SaidaTransistorTeorica transistor in transistorTeorico)
                transistor.ConfiguracaoTransistor = ConfiguracaoValvulaTransistor;
            return res && await ServicoComponenteSaidaTransistor.Configurar(bus, solicitante, transistorTeorico, SaidasTransistor, cancellationToken).NoSync();
        }

        /// <summary>
        /// The main valve opens only when the controller is on, not stopped, and at least one
        /// section is on; otherwise it closes. A valve already as wanted, or not obtained, gets no
        /// command.
        /// </summary>
        public async Task AtualizarValvulaGeral()
        {
            if (SaidaGeral == null) return;
            StatusControlador status = modelo.StatusControladorEditavel;
            bool aberta = status.Status && !status.Parado && status.Secoes.Any(x => x.Status);
            // The valve is open when its Horario direction differs from the invert flag.
            if ((SaidaGeral.Comando.Horario != InverterValvula) == aberta) return;

            SaidaGeral.Comando = aberta != InverterValvula ? new(100, true, false) : new(100, false, true);
            await modelo.Bus.Send(new AlterarComandoSaidaPonteH(DispositivoControlado, Geral.IdentidadeComponente, SaidaGeral.Comando)).WithSync();
        }

        /// <summary>
        /// Each section valve follows its section in the editable status: an H-bridge opens with
        /// Horario, a transistor with 100 % power. Only the sections that change are sent.
        /// </summary>
        public async Task AtualizarValvulasSecao()
        {
            var secoes = modelo.StatusControladorEditavel.Secoes;
            for (int i = 0; i < secoes.Count; i++)
            {
                bool aberta = secoes[i].Status;
                if (SaidasPonteH != null)
                {
                    if (SaidasPonteH[i].Comando.Horario == aberta) continue;
                    SaidasPonteH[i].Comando = aberta ? new(100, true, false) : new(100, false, true);
                    await modelo.Bus.Send(new AlterarComandoSaidaPonteH(DispositivoControlado, SaidasPonteH[i].Identidade, SaidasPonteH[i].Comando)).WithSync();
                }
                else if (SaidasTransistor != null)
                {
                    // Transistor power is a float, so it is compared within 0.001.
                    float potencia = aberta ? 100 : 0;
                    if (Math.Abs(SaidasTransistor[i].Comando.Potencia - potencia) < 0.001f) continue;
                    SaidasTransistor[i].Comando = new(potencia);
                    await modelo.Bus.Send(new AlterarComandoSaidaTransistor(DispositivoControlado, SaidasTransistor[i].Identidade, SaidasTransistor[i].Comando)).WithSync();
                }
            }
        }

        /// <summary>
        /// The maximum flow is only ever raised to the flow controller's set-point maximum, never
        /// lowered; the editable copy is then resynchronised with it.
        /// </summary>
        private void ElevarVazaoMaxima(float lpmSetPointMax)
        {
            float? maximo = numero switch { 1 => modelo.Parametros.VazaoMaximoP1, 2 => modelo.Parametros.VazaoMaximoP2, _ => modelo.Parametros.VazaoMaximoP3 };
            if (maximo < lpmSetPointMax) maximo = lpmSetPointMax;
            switch (numero)
            {
                case 1: modelo.Parametros.VazaoMaximoP1 = modelo.ParametrosEditaveis.VazaoMaximoP1 = maximo; break;
                case 2: modelo.Parametros.VazaoMaximoP2 = modelo.ParametrosEditaveis.VazaoMaximoP2 = maximo; break;
                default: modelo.Parametros.VazaoMaximoP3 = modelo.ParametrosEditaveis.VazaoMaximoP3 = maximo; break;
            }
        }
    }
}
