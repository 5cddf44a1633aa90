namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

/// <summary>
/// Stage of the calibration test: not started (or cleared), waiting for the flow to settle on the
/// theoretical flow, collecting samples, and finished (stopped after collecting).
/// </summary>
public enum EstadoCalibracao
{
    NaoInicializado,
    Estabilizando,
    Coletando,
    Finalizado,
}
