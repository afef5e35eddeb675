/*
 * Links handlers into a chain; each handler takes a request of type T and a results value of type
 * P, and returns P.
 */
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Handler
{
    public interface IHandler<T, P> where T : class
    {
        // 次のハンドラを設定。IHandlerを返すことで流れるようなメソッドチェーンを実現
        IHandler<T, P> SetNext(IHandler<T, P> next);

        // リクエストを処理する
        P Handle(T request, P results);
    }
}
