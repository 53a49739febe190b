using System;

namespace DRAREREX.IIDK {
    /// <summary>
    /// Callbacks for a connector session. Connected and Disconnected bracket the session, and
    /// Message and VideoFrame arrive only after the connection is established.
    /// </summary>
    public interface IIntellectConnectorEvent {

        /// <summary>
        /// Обработка фактa соединения с сервером
        /// </summary>
        /// <param name="sender">в качестве object можно использовать IIntellectConnector</param>
        /// <param name="args">аргументы события</param>
        void OnConnected(object sender, EventArgs args);
        /// <summary>
        /// Обработка Фактa разрыва соединения с сервером
        /// </summary>
        /// <param name="sender">в качестве object можно использовать IIntellectConnector</param>
        /// <param name="args">аргументы события</param>
        void OnDisconnected(object sender, EventArgs args);
        /// <summary>
        /// Обработка информационного сообщения
        /// Событие единственное для стадии обработки объектов после установления соединения
        /// </summary>
        /// <param name="sender">в качестве object можно использовать IIntellectConnector</param>
        /// <param name="args">аргументы события</param>
        void OnMessage(object sender, DrarerexMessageEventArgs args);
        /// <summary>
        /// Обработка видеокадра. Событие единственное для стадии обработки
        /// объектов после установления соединения
        /// </summary>
        /// <param name="sender">в качестве object можно использовать IIntellectConnector</param>
        /// <param name="args">аргументы события</param>
        void OnVideoFrame(object sender, DrarerexVideoFrameEventArgs args);
    }
}
