/*
 * Gives each shared model type its own MessagePack formatter by closing one generic base over that
 * type. The base resolves a formatter from MessagePack's dynamic resolvers once per type and
 * forwards both reading and writing to it unchanged. Enum types get the dynamic enum formatter and
 * all other types get the dynamic object formatter, chosen by a runtime IsEnum check. Every
 * concrete formatter is a sealed, empty subclass, so all behaviour lives in the base, and covering
 * another type takes one more such line.
 */
using MessagePack.Resolvers;
using ChatApp.Shared;

namespace MessagePack.Formatters.ChatApp.Shared
{
    // 直接交给 MessagePack 自带的动态格式化器, 不再回到 GeneratedResolver (否则同一类型无限递归)
    public abstract class SharedFormatter<T> : IMessagePackFormatter<T>
    {
        /// <summary>
        /// A static field of a generic class is separate for each closed type, so each T resolves
        /// its formatter once, on first use of SharedFormatter&lt;T&gt;, and every instance for
        /// that T shares it. An exception thrown while resolving reaches the caller as a
        /// TypeInitializationException, and that T then stays unusable for the rest of the process.
        /// </summary>
        static readonly IMessagePackFormatter<T> formatter = typeof(T).IsEnum
            ? DynamicEnumResolver.Instance.GetFormatter<T>()
            : DynamicObjectResolver.Instance.GetFormatter<T>();

        public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
        {
            // The caller's options are passed on as they are, so the members of T whose types
            // differ from T are still resolved through options.Resolver rather than being fixed to
            // the dynamic resolvers.
            formatter.Serialize(ref writer, value, options);
        }

        public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Reading mirrors writing: the reader is passed by ref, so the bytes the inner
            // formatter consumes advance the caller's position.
            return formatter.Deserialize(ref reader, options);
        }
    }

    /// <summary>
    /// Each line closes the base over one type and adds no members. Which dynamic formatter a
    /// subclass uses depends only on whether its type is an enum.
    /// </summary>
    public sealed class AddPointResponseFormatter : SharedFormatter<AddPointResponse> { }
    public sealed class BanStructFormatter : SharedFormatter<BanStruct> { }
    public sealed class BattleFormatter : SharedFormatter<Battle> { }
    public sealed class BattleResponseFormatter : SharedFormatter<BattleResponse> { }
    public sealed class BetResponseFormatter : SharedFormatter<BetResponse> { }
    public sealed class BossEndResponseFormatter : SharedFormatter<BossEndResponse> { }
    public sealed class BroadcastResponseFormatter : SharedFormatter<BroadcastResponse> { }
    public sealed class BundleCurrencyTypeFormatter : SharedFormatter<BundleCurrencyType> { }
    public sealed class BundleResponseFormatter : SharedFormatter<BundleResponse> { }
    public sealed class ChargeStateFormatter : SharedFormatter<ChargeState> { }
    public sealed class ClearResponseFormatter : SharedFormatter<ClearResponse> { }
    public sealed class CodeResponseFormatter : SharedFormatter<CodeResponse> { }
    public sealed class ConvertResponseFormatter : SharedFormatter<ConvertResponse> { }
    public sealed class CuteNewResponseFormatter : SharedFormatter<CuteNewResponse> { }
    public sealed class ExchangeResponseFormatter : SharedFormatter<ExchangeResponse> { }
    public sealed class GameConfigFormatter : SharedFormatter<GameConfig> { }
    public sealed class GeneralTokenResponseFormatter : SharedFormatter<GeneralTokenResponse> { }
    public sealed class GreenCircleResponseFormatter : SharedFormatter<GreenCircleResponse> { }
    public sealed class InitCuteNewResponseFormatter : SharedFormatter<InitCuteNewResponse> { }
    public sealed class InitPangolinResponseFormatter : SharedFormatter<InitPangolinResponse> { }
    public sealed class LevelUpResponseFormatter : SharedFormatter<LevelUpResponse> { }
    public sealed class LibraryResponseFormatter : SharedFormatter<LibraryResponse> { }
    public sealed class LoginResponseFormatter : SharedFormatter<LoginResponse> { }
    public sealed class LotteryResponseFormatter : SharedFormatter<LotteryResponse> { }
    public sealed class LuMasterResponseFormatter : SharedFormatter<LuMasterResponse> { }
    public sealed class MessageResponseFormatter : SharedFormatter<MessageResponse> { }
    public sealed class MonthlyCardResponseFormatter : SharedFormatter<MonthlyCardResponse> { }
    public sealed class NewBundleDataFormatter : SharedFormatter<NewBundleData> { }
    public sealed class NewBundleResponseFormatter : SharedFormatter<NewBundleResponse> { }
    public sealed class OrderResponseFormatter : SharedFormatter<OrderResponse> { }
    public sealed class PageModelFormatter : SharedFormatter<PageModel> { }
    public sealed class PangolinEndResponseFormatter : SharedFormatter<PangolinEndResponse> { }
    public sealed class PangolinResponseFormatter : SharedFormatter<PangolinResponse> { }
    public sealed class PlayerFormatter : SharedFormatter<Player> { }
    public sealed class PlayerDataFormatter : SharedFormatter<PlayerData> { }
    public sealed class PriceModelFormatter : SharedFormatter<PriceModel> { }
    public sealed class ProductFormatter : SharedFormatter<Product> { }
    public sealed class ProductResponseFormatter : SharedFormatter<ProductResponse> { }
    public sealed class PurchaseHistoryFormatter : SharedFormatter<PurchaseHistory> { }
    public sealed class RechargeResponseFormatter : SharedFormatter<RechargeResponse> { }
    public sealed class RewardResponseFormatter : SharedFormatter<RewardResponse> { }
    public sealed class Take66ResponseFormatter : SharedFormatter<Take66Response> { }
    public sealed class TakeMedicineResponseFormatter : SharedFormatter<TakeMedicineResponse> { }
    public sealed class TakeSkillBookResponseFormatter : SharedFormatter<TakeSkillBookResponse> { }
    public sealed class TowerAttrFormatter : SharedFormatter<TowerAttr> { }
    public sealed class TowerCaseFormatter : SharedFormatter<TowerCase> { }
    public sealed class TradeDataFormatter : SharedFormatter<TradeData> { }
    public sealed class UpdateResponseFormatter : SharedFormatter<UpdateResponse> { }
    public sealed class VerifyRechargeResponseFormatter : SharedFormatter<VerifyRechargeResponse> { }
    public sealed class WashDanResponseFormatter : SharedFormatter<WashDanResponse> { }
}
