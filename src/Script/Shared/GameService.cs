/*
 * Exposes IGameService to callers as unary gRPC calls through MagicOnion. Each public method packs
 * its arguments into one request value and passes it, with a route string and a cached static
 * delegate, to the base class's InvokeAsync. That delegate runs after the client filters and
 * builds the response context from the matching static Method descriptor. Its pass-through
 * marshallers leave byte conversion to MessagePack under the instance's serializer options.
 * Parameterless methods send Nil, single parameters travel as themselves, and several parameters
 * are wrapped in a DynamicArgumentTuple in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using MessagePack;
using ChatApp.Shared;

namespace TFGame.Shared.Services
{
    /// <summary>
    /// MagicOnion's Ignore attribute keeps this class out of MagicOnion's scanning for service
    /// types, so it is not picked up as a service implementation even though it implements
    /// IGameService.
    /// </summary>
    [Ignore]
    public class GameServiceClient : MagicOnionClientBase<IGameService>, IGameService
    {
        /// <summary>
        /// Each Method descriptor is built once for the type. The service name "IGameService" plus
        /// the method name form the gRPC path the server routes on, so both strings must match the
        /// server's names exactly. ThroughMarshaller passes bytes unchanged in both directions, so
        /// the typed request and response live only in the generic arguments of the paired static
        /// factory and public method further down.
        /// </summary>
        static readonly Method<byte[], byte[]> VerifyTxnMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyTxn", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        /// <summary>
        /// Each delegate field turns a static factory method into a delegate once, at type
        /// initialization, so every call reuses it instead of allocating a new one. InvokeAsync
        /// invokes it at the end of the filter pipeline to make the actual call for that method.
        /// </summary>
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyTxnDelegate = _VerifyTxn;
        static readonly Method<byte[], byte[]> VerifyRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyRechargeDelegate = _VerifyRecharge;
        static readonly Method<byte[], byte[]> VerifyNewBundleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyNewBundle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyNewBundleDelegate = _VerifyNewBundle;
        static readonly Method<byte[], byte[]> VerifyMonthlyCardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyMonthlyCard", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyMonthlyCardDelegate = _VerifyMonthlyCard;
        static readonly Method<byte[], byte[]> VerifyGeneralTokenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyGeneralToken", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyGeneralTokenDelegate = _VerifyGeneralToken;
        static readonly Method<byte[], byte[]> InitNewBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitNewBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitNewBundlesDelegate = _InitNewBundles;
        static readonly Method<byte[], byte[]> RefreshNewBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RefreshNewBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RefreshNewBundlesDelegate = _RefreshNewBundles;
        /// <summary>
        /// From here on some descriptors belong to methods that take arguments, yet they look the
        /// same as the parameterless ones. The request type is fixed only in the paired factory and
        /// public method, which must agree with each other.
        /// </summary>
        static readonly Method<byte[], byte[]> PayNewBundleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PayNewBundle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PayNewBundleDelegate = _PayNewBundle;
        static readonly Method<byte[], byte[]> InitMonthlyCardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitMonthlyCard", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitMonthlyCardDelegate = _InitMonthlyCard;
        static readonly Method<byte[], byte[]> GetMonthlyCardRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetMonthlyCardReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetMonthlyCardRewardDelegate = _GetMonthlyCardReward;
        static readonly Method<byte[], byte[]> InitGeneralTokenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitGeneralToken", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitGeneralTokenDelegate = _InitGeneralToken;
        static readonly Method<byte[], byte[]> GetGeneralTokenRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetGeneralTokenReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetGeneralTokenRewardDelegate = _GetGeneralTokenReward;
        static readonly Method<byte[], byte[]> RequestOrderMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RequestOrder", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RequestOrderDelegate = _RequestOrder;
        static readonly Method<byte[], byte[]> InitRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitRechargeDelegate = _InitRecharge;
        static readonly Method<byte[], byte[]> ConvertRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ConvertRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ConvertRechargeDelegate = _ConvertRecharge;
        static readonly Method<byte[], byte[]> InitRecordsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitRecords", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitRecordsDelegate = _InitRecords;
        static readonly Method<byte[], byte[]> InitPurchaseHistoryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitPurchaseHistory", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitPurchaseHistoryDelegate = _InitPurchaseHistory;
        static readonly Method<byte[], byte[]> BuyBookLibraryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BuyBookLibrary", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BuyBookLibraryDelegate = _BuyBookLibrary;
        static readonly Method<byte[], byte[]> RunLotteryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RunLottery", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RunLotteryDelegate = _RunLottery;
        static readonly Method<byte[], byte[]> ConvertDiamondMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ConvertDiamond", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ConvertDiamondDelegate = _ConvertDiamond;
        static readonly Method<byte[], byte[]> TurntableInitMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableInit", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableInitDelegate = _TurntableInit;
        static readonly Method<byte[], byte[]> TurntableBetMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableBet", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableBetDelegate = _TurntableBet;
        static readonly Method<byte[], byte[]> TurntableResultMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableResult", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableResultDelegate = _TurntableResult;
        static readonly Method<byte[], byte[]> GetGuideMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetGuide", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetGuideDelegate = _GetGuide;
        static readonly Method<byte[], byte[]> ChangeNicknameMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ChangeNickname", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ChangeNicknameDelegate = _ChangeNickname;
        /// <summary>
        /// The descriptor name "Update" is the server method name, not a reference to any frame
        /// loop, and like every name in this list it is matched by exact string.
        /// </summary>
        static readonly Method<byte[], byte[]> UpdateMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Update", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> UpdateDelegate = _Update;
        static readonly Method<byte[], byte[]> GetRewardAsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetRewardAsync", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetRewardAsyncDelegate = _GetRewardAsync;
        static readonly Method<byte[], byte[]> BossStartMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossStart", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossStartDelegate = _BossStart;
        static readonly Method<byte[], byte[]> ClearMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Clear", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ClearDelegate = _Clear;
        static readonly Method<byte[], byte[]> BossEndAgainMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossEndAgain", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossEndAgainDelegate = _BossEndAgain;
        static readonly Method<byte[], byte[]> BossEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossEndDelegate = _BossEnd;
        static readonly Method<byte[], byte[]> WaveEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "WaveEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> WaveEndDelegate = _WaveEnd;
        static readonly Method<byte[], byte[]> LuMaterEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LuMaterEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LuMaterEndDelegate = _LuMaterEnd;
        static readonly Method<byte[], byte[]> GreenCircleEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GreenCircleEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GreenCircleEndDelegate = _GreenCircleEnd;
        static readonly Method<byte[], byte[]> TakePowerGridMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakePowerGrid", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakePowerGridDelegate = _TakePowerGrid;
        static readonly Method<byte[], byte[]> VariationMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Variation", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VariationDelegate = _Variation;
        /// <summary>
        /// The route name keeps the "Async" suffix, here and in GetRewardAsync, so renaming the C#
        /// method without keeping this string unchanged would call a different, likely absent,
        /// server method.
        /// </summary>
        static readonly Method<byte[], byte[]> Take66AsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Take66Async", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> Take66AsyncDelegate = _Take66Async;
        static readonly Method<byte[], byte[]> TakeTicketMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeTicket", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeTicketDelegate = _TakeTicket;
        static readonly Method<byte[], byte[]> TakeSkillBookMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeSkillBook", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeSkillBookDelegate = _TakeSkillBook;
        static readonly Method<byte[], byte[]> TakeMedicineMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeMedicine", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeMedicineDelegate = _TakeMedicine;
        static readonly Method<byte[], byte[]> TaskWashDanMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TaskWashDan", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TaskWashDanDelegate = _TaskWashDan;
        static readonly Method<byte[], byte[]> LevelUpMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LevelUp", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LevelUpDelegate = _LevelUp;
        static readonly Method<byte[], byte[]> AddPointsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "AddPoints", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> AddPointsDelegate = _AddPoints;
        static readonly Method<byte[], byte[]> CdKeyMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CdKey", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CdKeyDelegate = _CdKey;
        static readonly Method<byte[], byte[]> PangolinRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinRewardDelegate = _PangolinReward;
        static readonly Method<byte[], byte[]> InitPangolinMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitPangolin", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitPangolinDelegate = _InitPangolin;
        static readonly Method<byte[], byte[]> CheckMovieTicketMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CheckMovieTicket", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CheckMovieTicketDelegate = _CheckMovieTicket;
        static readonly Method<byte[], byte[]> PangolinEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinEndDelegate = _PangolinEnd;
        static readonly Method<byte[], byte[]> ThirtyTimesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ThirtyTimes", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ThirtyTimesDelegate = _ThirtyTimes;
        static readonly Method<byte[], byte[]> PangolinGreenCircleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinGreenCircle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinGreenCircleDelegate = _PangolinGreenCircle;
        static readonly Method<byte[], byte[]> RankGoldMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RankGold", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RankGoldDelegate = _RankGold;
        static readonly Method<byte[], byte[]> LayerDiamondMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LayerDiamond", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LayerDiamondDelegate = _LayerDiamond;
        static readonly Method<byte[], byte[]> ArenaLeaderBoardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ArenaLeaderBoards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ArenaLeaderBoardsDelegate = _ArenaLeaderBoards;
        static readonly Method<byte[], byte[]> LayerLeaderBoardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LayerLeaderBoards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LayerLeaderBoardsDelegate = _LayerLeaderBoards;
        static readonly Method<byte[], byte[]> ArenaOpponentsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ArenaOpponents", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ArenaOpponentsDelegate = _ArenaOpponents;
        static readonly Method<byte[], byte[]> BattleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Battle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BattleDelegate = _Battle;
        static readonly Method<byte[], byte[]> SinglePriceMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "SinglePrice", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> SinglePriceDelegate = _SinglePrice;
        static readonly Method<byte[], byte[]> TradingBankMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TradingBank", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TradingBankDelegate = _TradingBank;
        static readonly Method<byte[], byte[]> TradingBankBuyMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TradingBankBuy", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TradingBankBuyDelegate = _TradingBankBuy;
        static readonly Method<byte[], byte[]> TradingBankSellMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TradingBankSell", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TradingBankSellDelegate = _TradingBankSell;
        static readonly Method<byte[], byte[]> InitCuteNewMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitCuteNew", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitCuteNewDelegate = _InitCuteNew;
        static readonly Method<byte[], byte[]> CuteNewRewardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CuteNewRewards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CuteNewRewardsDelegate = _CuteNewRewards;
        static readonly Method<byte[], byte[]> ProductMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Product", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ProductDelegate = _Product;
        static readonly Method<byte[], byte[]> ProductListMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ProductList", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ProductListDelegate = _ProductList;
        static readonly Method<byte[], byte[]> LoadProductLimitMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LoadProductLimit", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LoadProductLimitDelegate = _LoadProductLimit;
        static readonly Method<byte[], byte[]> DefaultConfigMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "DefaultConfig", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> DefaultConfigDelegate = _DefaultConfig;
        static readonly Method<byte[], byte[]> GetRedemptionCodeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetRedemptionCode", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetRedemptionCodeDelegate = _GetRedemptionCode;
        static readonly Method<byte[], byte[]> FreezeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Freeze", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> FreezeDelegate = _Freeze;
        static readonly Method<byte[], byte[]> QuitGameMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "QuitGame", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> QuitGameDelegate = _QuitGame;
        static readonly Method<byte[], byte[]> ChatForbiddenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ChatForbidden", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ChatForbiddenDelegate = _ChatForbidden;
        static readonly Method<byte[], byte[]> VoucherConvertMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VoucherConvert", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VoucherConvertDelegate = _VoucherConvert;
        static readonly Method<byte[], byte[]> InitBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitBundlesDelegate = _InitBundles;
        static readonly Method<byte[], byte[]> ExchangeBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ExchangeBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        /// <summary>
        /// Adding a service method takes four matching pieces: a descriptor here, a cached
        /// delegate, a private static factory and a public method. All four use the same method
        /// name and the same request and response types.
        /// </summary>
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ExchangeBundlesDelegate = _ExchangeBundles;

        /// <summary>
        /// This private parameterless constructor exists for Clone, which then assigns every field
        /// the public constructor would set. An instance made this way and not filled in by Clone
        /// would have no call invoker.
        /// </summary>
        GameServiceClient()
        {
        }

        /// <summary>
        /// The call invoker carries calls to the gRPC channel, the serializer options govern the
        /// MessagePack conversion of every request and response, and the filters wrap each call
        /// made through InvokeAsync.
        /// </summary>
        public GameServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
            : base(callInvoker, serializerOptions, filters)
        {
        }

        /// <summary>
        /// Clone copies host, call options, invoker, serializer options and the filter array onto a
        /// fresh instance. The array is shared by reference, not duplicated. The base class's With
        /// methods build their altered copies through this method, so any state field added to the
        /// client must also be assigned here, or derived clients will silently lose it.
        /// </summary>
        protected override MagicOnionClientBase<IGameService> Clone()
        {
            var clone = new GameServiceClient();
            clone.host = this.host;
            clone.option = this.option;
            clone.callInvoker = this.callInvoker;
            clone.serializerOptions = this.serializerOptions;
            clone.filters = this.filters;
            return clone;
        }

        /// <summary>
        /// The new modifier re-declares the base member so it is reachable with IGameService as the
        /// declared type. The base makes a copy through Clone and sets the headers in that copy's
        /// call options, so this instance stays unchanged.
        /// </summary>
        public new IGameService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }

        /// <summary>
        /// The token applies only to calls started from the returned copy. Cancelling it does not
        /// affect this instance or other copies made from it.
        /// </summary>
        public new IGameService WithCancellationToken(CancellationToken cancellationToken)
        {
            return base.WithCancellationToken(cancellationToken);
        }

        /// <summary>
        /// The deadline is stored in the copy's call options and applies to each call that copy
        /// makes, not to the copy as a whole.
        /// </summary>
        public new IGameService WithDeadline(System.DateTime deadline)
        {
            return base.WithDeadline(deadline);
        }

        /// <summary>
        /// Sets the host on a clone. Clone carries the host forward, so later With calls on the
        /// result keep it.
        /// </summary>
        public new IGameService WithHost(string host)
        {
            return base.WithHost(host);
        }

        /// <summary>
        /// Replaces the whole CallOptions of the copy, including any headers, deadline or token set
        /// earlier. For example, WithHeaders(h).WithOptions(new CallOptions()) ends with no
        /// headers, so call this first when chaining.
        /// </summary>
        public new IGameService WithOptions(CallOptions option)
        {
            return base.WithOptions(option);
        }

        /// <summary>
        /// This single-type overload serves methods whose request is Nil. It builds the call from
        /// VerifyTxnMethod and reads the response as a String.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VerifyTxn(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.String>(__context, VerifyTxnMethod);
        }

        /// <summary>
        /// Sends Nil.Default because the method has no parameters. The route string is what filters
        /// see in the request context, and it must name the same method as VerifyTxnMethod.
        /// </summary>
        public UnaryResult<global::System.String> VerifyTxn()
        {
            return InvokeAsync<MessagePack.Nil, global::System.String>("IGameService/VerifyTxn", MessagePack.Nil.Default, VerifyTxnDelegate);
        }
        /// <summary>
        /// VerifyRechargeResponse here must equal the response type argument in VerifyRecharge, or
        /// the returned bytes would be read as a different shape.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VerifyRecharge(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.VerifyRechargeResponse>(__context, VerifyRechargeMethod);
        }

        /// <summary>
        /// A parameterless call. The returned UnaryResult is awaited by callers to get the
        /// response, or to observe the gRPC failure if the call fails.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.VerifyRechargeResponse> VerifyRecharge()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.VerifyRechargeResponse>("IGameService/VerifyRecharge", MessagePack.Nil.Default, VerifyRechargeDelegate);
        }
        /// <summary>
        /// NewBundleResponse is also the response of InitNewBundles, RefreshNewBundles and
        /// PayNewBundle, so changing that type's layout affects all four calls at once.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VerifyNewBundle(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.NewBundleResponse>(__context, VerifyNewBundleMethod);
        }

        /// <summary>
        /// Sends Nil and reads NewBundleResponse. Nothing here caches the result, so each call is a
        /// fresh round trip.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.NewBundleResponse> VerifyNewBundle()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.NewBundleResponse>("IGameService/VerifyNewBundle", MessagePack.Nil.Default, VerifyNewBundleDelegate);
        }
        /// <summary>
        /// MonthlyCardResponse is shared with InitMonthlyCard and GetMonthlyCardReward. This
        /// factory only fixes the response type, as the request is Nil.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VerifyMonthlyCard(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.MonthlyCardResponse>(__context, VerifyMonthlyCardMethod);
        }

        /// <summary>
        /// A parameterless call that reads MonthlyCardResponse. The route and the descriptor both
        /// name VerifyMonthlyCard.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.MonthlyCardResponse> VerifyMonthlyCard()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.MonthlyCardResponse>("IGameService/VerifyMonthlyCard", MessagePack.Nil.Default, VerifyMonthlyCardDelegate);
        }
        /// <summary>
        /// GeneralTokenResponse is shared with InitGeneralToken and GetGeneralTokenReward. This
        /// overload reads that shape from the reply to a Nil request.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VerifyGeneralToken(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.GeneralTokenResponse>(__context, VerifyGeneralTokenMethod);
        }

        /// <summary>
        /// Sends Nil.Default. Filters registered on the client see the route
        /// "IGameService/VerifyGeneralToken" before the delegate runs.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.GeneralTokenResponse> VerifyGeneralToken()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.GeneralTokenResponse>("IGameService/VerifyGeneralToken", MessagePack.Nil.Default, VerifyGeneralTokenDelegate);
        }
        /// <summary>
        /// The Nil-request overload again, this time for the InitNewBundles descriptor, reading
        /// NewBundleResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitNewBundles(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.NewBundleResponse>(__context, InitNewBundlesMethod);
        }

        /// <summary>
        /// A parameterless call that shares its response type with the other bundle calls above.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.NewBundleResponse> InitNewBundles()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.NewBundleResponse>("IGameService/InitNewBundles", MessagePack.Nil.Default, InitNewBundlesDelegate);
        }
        /// <summary>
        /// Builds the call from RefreshNewBundlesMethod. The response type matches InitNewBundles,
        /// so callers can treat the two replies the same way.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _RefreshNewBundles(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.NewBundleResponse>(__context, RefreshNewBundlesMethod);
        }

        /// <summary>
        /// Sends Nil and resolves to NewBundleResponse. The string route and the descriptor must
        /// both say RefreshNewBundles.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.NewBundleResponse> RefreshNewBundles()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.NewBundleResponse>("IGameService/RefreshNewBundles", MessagePack.Nil.Default, RefreshNewBundlesDelegate);
        }
        /// <summary>
        /// The two-type overload used when the method has one argument: the request is Int32 and
        /// the response is NewBundleResponse. The request type must equal the first type argument
        /// in PayNewBundle's InvokeAsync.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _PayNewBundle(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.NewBundleResponse>(__context, PayNewBundleMethod);
        }

        /// <summary>
        /// bundleIndex travels as a bare MessagePack integer, not wrapped in a tuple, because
        /// single-parameter methods send the value itself. For example, PayNewBundle(2) sends the
        /// integer 2. The client does no range check, so negative or out-of-range values reach the
        /// server as given.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.NewBundleResponse> PayNewBundle(global::System.Int32 bundleIndex)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.NewBundleResponse>("IGameService/PayNewBundle", bundleIndex, PayNewBundleDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitMonthlyCard, reading MonthlyCardResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitMonthlyCard(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.MonthlyCardResponse>(__context, InitMonthlyCardMethod);
        }

        /// <summary>
        /// A parameterless call. The request body is Nil.Default, which MessagePack writes as nil.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.MonthlyCardResponse> InitMonthlyCard()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.MonthlyCardResponse>("IGameService/InitMonthlyCard", MessagePack.Nil.Default, InitMonthlyCardDelegate);
        }
        /// <summary>
        /// Another reader of MonthlyCardResponse, bound to the GetMonthlyCardReward descriptor.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GetMonthlyCardReward(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.MonthlyCardResponse>(__context, GetMonthlyCardRewardMethod);
        }

        /// <summary>
        /// Sends Nil and returns the same response shape as InitMonthlyCard and VerifyMonthlyCard.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.MonthlyCardResponse> GetMonthlyCardReward()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.MonthlyCardResponse>("IGameService/GetMonthlyCardReward", MessagePack.Nil.Default, GetMonthlyCardRewardDelegate);
        }
        /// <summary>
        /// The Nil-request factory bound to InitGeneralTokenMethod, reading GeneralTokenResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitGeneralToken(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.GeneralTokenResponse>(__context, InitGeneralTokenMethod);
        }

        /// <summary>
        /// A parameterless call whose reply shares its type with VerifyGeneralToken and
        /// GetGeneralTokenReward.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.GeneralTokenResponse> InitGeneralToken()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.GeneralTokenResponse>("IGameService/InitGeneralToken", MessagePack.Nil.Default, InitGeneralTokenDelegate);
        }
        /// <summary>
        /// The request type is a two-item DynamicArgumentTuple of Int32. The tuple is how two
        /// parameters travel as one MessagePack value through a unary call that carries only a
        /// single request.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GetGeneralTokenReward(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.GeneralTokenResponse>(__context, GetGeneralTokenRewardMethod);
        }

        /// <summary>
        /// type and layer are packed in that order. For example, GetGeneralTokenReward(1, 5) sends
        /// Item1 = 1 and Item2 = 5. Positions, not parameter names, carry the meaning, so
        /// reordering the parameters here would swap what each value means on the server.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.GeneralTokenResponse> GetGeneralTokenReward(global::System.Int32 type, global::System.Int32 layer)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.GeneralTokenResponse>("IGameService/GetGeneralTokenReward", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(type, layer), GetGeneralTokenRewardDelegate);
        }
        /// <summary>
        /// A String request and an OrderResponse response. The two-type overload is used because
        /// the method takes exactly one argument.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _RequestOrder(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.String, global::ChatApp.Shared.OrderResponse>(__context, RequestOrderMethod);
        }

        /// <summary>
        /// customProduct is sent as a MessagePack string. The client does no null or empty check,
        /// so those values are serialized as given.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.OrderResponse> RequestOrder(global::System.String customProduct)
        {
            return InvokeAsync<global::System.String, global::ChatApp.Shared.OrderResponse>("IGameService/RequestOrder", customProduct, RequestOrderDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitRecharge, reading RechargeResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitRecharge(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.RechargeResponse>(__context, InitRechargeMethod);
        }

        /// <summary>
        /// A parameterless call. ConvertRecharge returns the same RechargeResponse type.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.RechargeResponse> InitRecharge()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.RechargeResponse>("IGameService/InitRecharge", MessagePack.Nil.Default, InitRechargeDelegate);
        }
        /// <summary>
        /// An Int32 request and a RechargeResponse response, matching the type arguments in
        /// ConvertRecharge.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ConvertRecharge(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.RechargeResponse>(__context, ConvertRechargeMethod);
        }

        /// <summary>
        /// index is sent as a single integer. As with PayNewBundle, no bounds are enforced on the
        /// client side.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.RechargeResponse> ConvertRecharge(global::System.Int32 index)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.RechargeResponse>("IGameService/ConvertRecharge", index, ConvertRechargeDelegate);
        }
        /// <summary>
        /// The response is read as an Int32 array. The element count comes entirely from the reply,
        /// not from anything this client sends.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitRecords(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32[]>(__context, InitRecordsMethod);
        }

        /// <summary>
        /// Sends Nil. The returned array may have any length the server produces, including zero.
        /// </summary>
        public UnaryResult<global::System.Int32[]> InitRecords()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32[]>("IGameService/InitRecords", MessagePack.Nil.Default, InitRecordsDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitPurchaseHistory, reading LibraryResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitPurchaseHistory(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.LibraryResponse>(__context, InitPurchaseHistoryMethod);
        }

        /// <summary>
        /// A parameterless call that resolves to LibraryResponse.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.LibraryResponse> InitPurchaseHistory()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.LibraryResponse>("IGameService/InitPurchaseHistory", MessagePack.Nil.Default, InitPurchaseHistoryDelegate);
        }
        /// <summary>
        /// The request is an Int32 array and the response a single Int32, so the whole array goes
        /// out as one MessagePack array value.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _BuyBookLibrary(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32[], global::System.Int32>(__context, BuyBookLibraryMethod);
        }

        /// <summary>
        /// books is serialized as one array. An empty array sends zero elements, and the reply is a
        /// single integer rather than a per-book result.
        /// </summary>
        public UnaryResult<global::System.Int32> BuyBookLibrary(global::System.Int32[] books)
        {
            return InvokeAsync<global::System.Int32[], global::System.Int32>("IGameService/BuyBookLibrary", books, BuyBookLibraryDelegate);
        }
        /// <summary>
        /// The request type is Int64 here, wider than the Int32 identifiers used by most other
        /// methods, so this type must stay Int64 to match RunLottery.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _RunLottery(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int64, global::ChatApp.Shared.LotteryResponse>(__context, RunLotteryMethod);
        }

        /// <summary>
        /// id is sent as a 64-bit integer. An int argument widens implicitly, but a narrower
        /// request type here would break the match with the factory.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.LotteryResponse> RunLottery(global::System.Int64 id)
        {
            return InvokeAsync<global::System.Int64, global::ChatApp.Shared.LotteryResponse>("IGameService/RunLottery", id, RunLotteryDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with an Int64 response, so the reply can exceed the Int32
        /// range.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ConvertDiamond(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::System.Int64>(__context, ConvertDiamondMethod);
        }

        /// <summary>
        /// Packs score then type. For example, ConvertDiamond(100, 2) sends Item1 = 100 and Item2 =
        /// 2, and the result arrives as a long.
        /// </summary>
        public UnaryResult<global::System.Int64> ConvertDiamond(global::System.Int32 score, global::System.Int32 type)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::System.Int64>("IGameService/ConvertDiamond", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(score, type), ConvertDiamondDelegate);
        }
        /// <summary>
        /// A Nil request with an Int32 response, the smallest reply shape in this client.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TurntableInit(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32>(__context, TurntableInitMethod);
        }

        /// <summary>
        /// Sends Nil and resolves to a plain integer.
        /// </summary>
        public UnaryResult<global::System.Int32> TurntableInit()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32>("IGameService/TurntableInit", MessagePack.Nil.Default, TurntableInitDelegate);
        }
        /// <summary>
        /// An Int32 array request and a BetResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TurntableBet(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32[], global::ChatApp.Shared.BetResponse>(__context, TurntableBetMethod);
        }

        /// <summary>
        /// betArray goes out as one MessagePack array. Its length and values are not checked here,
        /// so the server sees exactly what the caller passed.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.BetResponse> TurntableBet(global::System.Int32[] betArray)
        {
            return InvokeAsync<global::System.Int32[], global::ChatApp.Shared.BetResponse>("IGameService/TurntableBet", betArray, TurntableBetDelegate);
        }
        /// <summary>
        /// An Int32 request with a Boolean response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TurntableResult(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::System.Boolean>(__context, TurntableResultMethod);
        }

        /// <summary>
        /// score is sent as a single integer, and the awaited result is only true or false.
        /// </summary>
        public UnaryResult<global::System.Boolean> TurntableResult(global::System.Int32 score)
        {
            return InvokeAsync<global::System.Int32, global::System.Boolean>("IGameService/TurntableResult", score, TurntableResultDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading a Boolean.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GetGuide(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Boolean>(__context, GetGuideMethod);
        }

        /// <summary>
        /// A parameterless call whose whole reply is one Boolean.
        /// </summary>
        public UnaryResult<global::System.Boolean> GetGuide()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Boolean>("IGameService/GetGuide", MessagePack.Nil.Default, GetGuideDelegate);
        }
        /// <summary>
        /// A String request and a Boolean response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ChangeNickname(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.String, global::System.Boolean>(__context, ChangeNicknameMethod);
        }

        /// <summary>
        /// nickname is sent unchanged. Length and content rules, if any, apply on the server, since
        /// nothing is trimmed or validated here.
        /// </summary>
        public UnaryResult<global::System.Boolean> ChangeNickname(global::System.String nickname)
        {
            return InvokeAsync<global::System.String, global::System.Boolean>("IGameService/ChangeNickname", nickname, ChangeNicknameDelegate);
        }
        /// <summary>
        /// The Nil-request factory bound to UpdateMethod, reading UpdateResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Update(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.UpdateResponse>(__context, UpdateMethod);
        }

        /// <summary>
        /// Sends Nil. Despite the name, this is an ordinary unary call that returns once the server
        /// replies.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.UpdateResponse> Update()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.UpdateResponse>("IGameService/Update", MessagePack.Nil.Default, UpdateDelegate);
        }
        /// <summary>
        /// Reads RewardResponse. The descriptor it uses carries the route name GetRewardAsync,
        /// suffix included.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GetRewardAsync(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.RewardResponse>(__context, GetRewardAsyncMethod);
        }

        /// <summary>
        /// A parameterless call. The route string keeps the Async suffix and must stay equal to the
        /// descriptor's name.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.RewardResponse> GetRewardAsync()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.RewardResponse>("IGameService/GetRewardAsync", MessagePack.Nil.Default, GetRewardAsyncDelegate);
        }
        /// <summary>
        /// An Int32 request and an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _BossStart(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::System.Int32>(__context, BossStartMethod);
        }

        /// <summary>
        /// resurrectionType is sent as a bare integer, and the integer reply is returned to the
        /// caller without any interpretation.
        /// </summary>
        public UnaryResult<global::System.Int32> BossStart(global::System.Int32 resurrectionType)
        {
            return InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/BossStart", resurrectionType, BossStartDelegate);
        }
        /// <summary>
        /// The Nil-request factory for the Clear descriptor, reading ClearResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Clear(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.ClearResponse>(__context, ClearMethod);
        }

        /// <summary>
        /// Sends Nil. Clear here is a remote call and does not reset any state held by this client.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.ClearResponse> Clear()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.ClearResponse>("IGameService/Clear", MessagePack.Nil.Default, ClearDelegate);
        }
        /// <summary>
        /// A Boolean request and a BossEndResponse response. The response type is shared with
        /// BossEnd.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _BossEndAgain(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Boolean, global::ChatApp.Shared.BossEndResponse>(__context, BossEndAgainMethod);
        }

        /// <summary>
        /// isSkip is sent as a single MessagePack boolean, and the result has the same shape as
        /// BossEnd's.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.BossEndResponse> BossEndAgain(global::System.Boolean isSkip)
        {
            return InvokeAsync<global::System.Boolean, global::ChatApp.Shared.BossEndResponse>("IGameService/BossEndAgain", isSkip, BossEndAgainDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading BossEndResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _BossEnd(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.BossEndResponse>(__context, BossEndMethod);
        }

        /// <summary>
        /// A parameterless call. BossEndAgain differs only by its Boolean argument and its route
        /// name.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.BossEndResponse> BossEnd()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.BossEndResponse>("IGameService/BossEnd", MessagePack.Nil.Default, BossEndDelegate);
        }
        /// <summary>
        /// The Nil-request factory for WaveEnd, reading WaveResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _WaveEnd(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.WaveResponse>(__context, WaveEndMethod);
        }

        /// <summary>
        /// Sends Nil and resolves to WaveResponse.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.WaveResponse> WaveEnd()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.WaveResponse>("IGameService/WaveEnd", MessagePack.Nil.Default, WaveEndDelegate);
        }
        /// <summary>
        /// An Int32 request with a LuMasterResponse response. The descriptor name is spelled
        /// LuMaterEnd and must match the server as it stands.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _LuMaterEnd(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.LuMasterResponse>(__context, LuMaterEndMethod);
        }

        /// <summary>
        /// waveNum is sent as a bare integer. The route string keeps the same spelling as the
        /// descriptor.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.LuMasterResponse> LuMaterEnd(global::System.Int32 waveNum)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.LuMasterResponse>("IGameService/LuMaterEnd", waveNum, LuMaterEndDelegate);
        }
        /// <summary>
        /// An Int32 request and a GreenCircleResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GreenCircleEnd(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.GreenCircleResponse>(__context, GreenCircleEndMethod);
        }

        /// <summary>
        /// waveNum again travels as a single integer, with the same request shape as LuMaterEnd but
        /// a different route and reply type.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.GreenCircleResponse> GreenCircleEnd(global::System.Int32 waveNum)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.GreenCircleResponse>("IGameService/GreenCircleEnd", waveNum, GreenCircleEndDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TakePowerGrid(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::System.Int32>(__context, TakePowerGridMethod);
        }

        /// <summary>
        /// Packs towerId first, then itemId. This is the reverse of Take66Async and TakeSkillBook,
        /// which put itemId first, so each method's order must be kept as it is written here.
        /// </summary>
        public UnaryResult<global::System.Int32> TakePowerGrid(global::System.Int32 towerId, global::System.Int32 itemId)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::System.Int32>("IGameService/TakePowerGrid", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(towerId, itemId), TakePowerGridDelegate);
        }
        /// <summary>
        /// An Int32 request and an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Variation(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::System.Int32>(__context, VariationMethod);
        }

        /// <summary>
        /// towerId is sent alone, and the integer reply is passed back unchanged.
        /// </summary>
        public UnaryResult<global::System.Int32> Variation(global::System.Int32 towerId)
        {
            return InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/Variation", towerId, VariationDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with a Take66Response response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Take66Async(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.Take66Response>(__context, Take66AsyncMethod);
        }

        /// <summary>
        /// Packs itemId first, then towerId. For example, Take66Async(10, 3) sends Item1 = 10 and
        /// Item2 = 3, the opposite positions from TakePowerGrid(3, 10).
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.Take66Response> Take66Async(global::System.Int32 itemId, global::System.Int32 towerId)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.Take66Response>("IGameService/Take66Async", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(itemId, towerId), Take66AsyncDelegate);
        }
        /// <summary>
        /// An Int32 request and an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TakeTicket(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::System.Int32>(__context, TakeTicketMethod);
        }

        /// <summary>
        /// itemId is sent as a single integer, with no tuple.
        /// </summary>
        public UnaryResult<global::System.Int32> TakeTicket(global::System.Int32 itemId)
        {
            return InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/TakeTicket", itemId, TakeTicketDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with a TakeSkillBookResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TakeSkillBook(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.TakeSkillBookResponse>(__context, TakeSkillBookMethod);
        }

        /// <summary>
        /// Packs itemId, then towerId, the same order as Take66Async.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.TakeSkillBookResponse> TakeSkillBook(global::System.Int32 itemId, global::System.Int32 towerId)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.TakeSkillBookResponse>("IGameService/TakeSkillBook", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(itemId, towerId), TakeSkillBookDelegate);
        }
        /// <summary>
        /// The request is a three-item DynamicArgumentTuple of Int32, used when a method takes
        /// three parameters.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TakeMedicine(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.TakeMedicineResponse>(__context, TakeMedicineMethod);
        }

        /// <summary>
        /// Packs itemId, towerId and attrType in that order. For example, TakeMedicine(4, 2, 1)
        /// sends Item1 = 4, Item2 = 2 and Item3 = 1.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.TakeMedicineResponse> TakeMedicine(global::System.Int32 itemId, global::System.Int32 towerId, global::System.Int32 attrType)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.TakeMedicineResponse>("IGameService/TakeMedicine", new DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>(itemId, towerId, attrType), TakeMedicineDelegate);
        }
        /// <summary>
        /// The same three-Int32 request shape as TakeMedicine, but the reply is read as
        /// WashDanResponse. Only the route separates the two calls.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TaskWashDan(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.WashDanResponse>(__context, TaskWashDanMethod);
        }

        /// <summary>
        /// Packs itemId, towerId and attrType in the same order as TakeMedicine. The route name
        /// TaskWashDan must match the server exactly.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.WashDanResponse> TaskWashDan(global::System.Int32 itemId, global::System.Int32 towerId, global::System.Int32 attrType)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.WashDanResponse>("IGameService/TaskWashDan", new DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>(itemId, towerId, attrType), TaskWashDanDelegate);
        }
        /// <summary>
        /// An Int32 request and a LevelUpResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _LevelUp(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.LevelUpResponse>(__context, LevelUpMethod);
        }

        /// <summary>
        /// towerId is sent alone. Each call is one separate request.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.LevelUpResponse> LevelUp(global::System.Int32 towerId)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.LevelUpResponse>("IGameService/LevelUp", towerId, LevelUpDelegate);
        }
        /// <summary>
        /// A three-Int32 tuple request with an AddPointResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _AddPoints(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.AddPointResponse>(__context, AddPointsMethod);
        }

        /// <summary>
        /// Packs towerId, opCode and opPoints in order. For example, AddPoints(7, 1, 3) sends Item1
        /// = 7, Item2 = 1 and Item3 = 3. opPoints is not checked for sign or size on the client.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.AddPointResponse> AddPoints(global::System.Int32 towerId, global::System.Int32 opCode, global::System.Int32 opPoints)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>, global::ChatApp.Shared.AddPointResponse>("IGameService/AddPoints", new DynamicArgumentTuple<global::System.Int32, global::System.Int32, global::System.Int32>(towerId, opCode, opPoints), AddPointsDelegate);
        }
        /// <summary>
        /// A String request and a CodeResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _CdKey(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.String, global::ChatApp.Shared.CodeResponse>(__context, CdKeyMethod);
        }

        /// <summary>
        /// codeStr is sent exactly as passed. No trimming or case change happens here, so
        /// surrounding spaces reach the server.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.CodeResponse> CdKey(global::System.String codeStr)
        {
            return InvokeAsync<global::System.String, global::ChatApp.Shared.CodeResponse>("IGameService/CdKey", codeStr, CdKeyDelegate);
        }
        /// <summary>
        /// An Int32 request and a PangolinResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _PangolinReward(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.PangolinResponse>(__context, PangolinRewardMethod);
        }

        /// <summary>
        /// stage is sent as a bare integer.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PangolinResponse> PangolinReward(global::System.Int32 stage)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.PangolinResponse>("IGameService/PangolinReward", stage, PangolinRewardDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitPangolin, reading InitPangolinResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitPangolin(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.InitPangolinResponse>(__context, InitPangolinMethod);
        }

        /// <summary>
        /// A parameterless call resolving to InitPangolinResponse.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.InitPangolinResponse> InitPangolin()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.InitPangolinResponse>("IGameService/InitPangolin", MessagePack.Nil.Default, InitPangolinDelegate);
        }
        /// <summary>
        /// The Nil-request overload with an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _CheckMovieTicket(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32>(__context, CheckMovieTicketMethod);
        }

        /// <summary>
        /// Sends Nil and returns a plain integer.
        /// </summary>
        public UnaryResult<global::System.Int32> CheckMovieTicket()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32>("IGameService/CheckMovieTicket", MessagePack.Nil.Default, CheckMovieTicketDelegate);
        }
        /// <summary>
        /// The request tuple mixes types: Int32 first, then Boolean. The tuple's type arguments
        /// must stay in that order to match PangolinEnd.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _PangolinEnd(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Boolean>, global::ChatApp.Shared.PangolinEndResponse>(__context, PangolinEndMethod);
        }

        /// <summary>
        /// Packs type then isSkip. For example, PangolinEnd(2, true) sends Item1 = 2 and Item2 =
        /// true.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PangolinEndResponse> PangolinEnd(global::System.Int32 type, global::System.Boolean isSkip)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Boolean>, global::ChatApp.Shared.PangolinEndResponse>("IGameService/PangolinEnd", new DynamicArgumentTuple<global::System.Int32, global::System.Boolean>(type, isSkip), PangolinEndDelegate);
        }
        /// <summary>
        /// The Nil-request factory for ThirtyTimes, reading an Int32.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ThirtyTimes(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32>(__context, ThirtyTimesMethod);
        }

        /// <summary>
        /// A parameterless call returning an integer.
        /// </summary>
        public UnaryResult<global::System.Int32> ThirtyTimes()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32>("IGameService/ThirtyTimes", MessagePack.Nil.Default, ThirtyTimesDelegate);
        }
        /// <summary>
        /// A Boolean request and an Int32 array response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _PangolinGreenCircle(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Boolean, global::System.Int32[]>(__context, PangolinGreenCircleMethod);
        }

        /// <summary>
        /// isSkip is sent as a single boolean. The returned array's length is decided by the reply.
        /// </summary>
        public UnaryResult<global::System.Int32[]> PangolinGreenCircle(global::System.Boolean isSkip)
        {
            return InvokeAsync<global::System.Boolean, global::System.Int32[]>("IGameService/PangolinGreenCircle", isSkip, PangolinGreenCircleDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading an Int64 array.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _RankGold(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int64[]>(__context, RankGoldMethod);
        }

        /// <summary>
        /// Sends Nil. The elements are 64-bit, so values beyond the Int32 range arrive intact.
        /// </summary>
        public UnaryResult<global::System.Int64[]> RankGold()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int64[]>("IGameService/RankGold", MessagePack.Nil.Default, RankGoldDelegate);
        }
        /// <summary>
        /// The same Nil-to-Int64-array shape as RankGold, bound to the LayerDiamond descriptor.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _LayerDiamond(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int64[]>(__context, LayerDiamondMethod);
        }

        /// <summary>
        /// A parameterless call returning an Int64 array, distinguished from RankGold only by its
        /// route.
        /// </summary>
        public UnaryResult<global::System.Int64[]> LayerDiamond()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int64[]>("IGameService/LayerDiamond", MessagePack.Nil.Default, LayerDiamondDelegate);
        }
        /// <summary>
        /// An Int32 request and a PageModel response. LayerLeaderBoards shares both types.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ArenaLeaderBoards(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.PageModel>(__context, ArenaLeaderBoardsMethod);
        }

        /// <summary>
        /// page is sent as a bare integer. The client does not check it against zero or a page
        /// count.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PageModel> ArenaLeaderBoards(global::System.Int32 page)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.PageModel>("IGameService/ArenaLeaderBoards", page, ArenaLeaderBoardsDelegate);
        }
        /// <summary>
        /// The same request and response types as ArenaLeaderBoards, bound to
        /// LayerLeaderBoardsMethod.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _LayerLeaderBoards(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.PageModel>(__context, LayerLeaderBoardsMethod);
        }

        /// <summary>
        /// page is sent alone. Only the route separates this call from ArenaLeaderBoards.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PageModel> LayerLeaderBoards(global::System.Int32 page)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.PageModel>("IGameService/LayerLeaderBoards", page, LayerLeaderBoardsDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading an array of Player.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ArenaOpponents(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.Player[]>(__context, ArenaOpponentsMethod);
        }

        /// <summary>
        /// Sends Nil. The reply array may be empty or of any length.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.Player[]> ArenaOpponents()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.Player[]>("IGameService/ArenaOpponents", MessagePack.Nil.Default, ArenaOpponentsDelegate);
        }
        /// <summary>
        /// A two-item tuple request of String and Boolean with a BattleResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Battle(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.String, global::System.Boolean>, global::ChatApp.Shared.BattleResponse>(__context, BattleMethod);
        }

        /// <summary>
        /// Packs evilAccount then isWin. For example, Battle("x", false) sends Item1 = "x" and
        /// Item2 = false.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.BattleResponse> Battle(global::System.String evilAccount, global::System.Boolean isWin)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.String, global::System.Boolean>, global::ChatApp.Shared.BattleResponse>("IGameService/Battle", new DynamicArgumentTuple<global::System.String, global::System.Boolean>(evilAccount, isWin), BattleDelegate);
        }
        /// <summary>
        /// An Int32 request and a TradeData response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _SinglePrice(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.TradeData>(__context, SinglePriceMethod);
        }

        /// <summary>
        /// itemId is sent alone and a single TradeData comes back, unlike TradingBank, which
        /// returns an array.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.TradeData> SinglePrice(global::System.Int32 itemId)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.TradeData>("IGameService/SinglePrice", itemId, SinglePriceDelegate);
        }
        /// <summary>
        /// An Int32 request with a TradeData array response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TradingBank(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.TradeData[]>(__context, TradingBankMethod);
        }

        /// <summary>
        /// page is sent as a bare integer, and each reply is one array of entries.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.TradeData[]> TradingBank(global::System.Int32 page)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.TradeData[]>("IGameService/TradingBank", page, TradingBankDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with a PriceModel response. TradingBankSell uses the identical
        /// types.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TradingBankBuy(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.PriceModel>(__context, TradingBankBuyMethod);
        }

        /// <summary>
        /// Packs itemId then itemNum. Only the route separates buying from TradingBankSell, so the
        /// route string must not be swapped between the two.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PriceModel> TradingBankBuy(global::System.Int32 itemId, global::System.Int32 itemNum)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.PriceModel>("IGameService/TradingBankBuy", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(itemId, itemNum), TradingBankBuyDelegate);
        }
        /// <summary>
        /// The same request and response types as TradingBankBuy, bound to the Sell descriptor.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _TradingBankSell(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.PriceModel>(__context, TradingBankSellMethod);
        }

        /// <summary>
        /// Packs itemId then itemNum, for example (5, 20) as Item1 = 5 and Item2 = 20. itemNum is
        /// not range-checked on the client.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.PriceModel> TradingBankSell(global::System.Int32 itemId, global::System.Int32 itemNum)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.PriceModel>("IGameService/TradingBankSell", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(itemId, itemNum), TradingBankSellDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitCuteNew, reading InitCuteNewResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitCuteNew(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.InitCuteNewResponse>(__context, InitCuteNewMethod);
        }

        /// <summary>
        /// A parameterless call resolving to InitCuteNewResponse.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.InitCuteNewResponse> InitCuteNew()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.InitCuteNewResponse>("IGameService/InitCuteNew", MessagePack.Nil.Default, InitCuteNewDelegate);
        }
        /// <summary>
        /// An Int32 request and a CuteNewResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _CuteNewRewards(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.CuteNewResponse>(__context, CuteNewRewardsMethod);
        }

        /// <summary>
        /// index is sent alone, as a bare integer.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.CuteNewResponse> CuteNewRewards(global::System.Int32 index)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.CuteNewResponse>("IGameService/CuteNewRewards", index, CuteNewRewardsDelegate);
        }
        /// <summary>
        /// A two-Int32 tuple request with a ProductResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Product(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.ProductResponse>(__context, ProductMethod);
        }

        /// <summary>
        /// Packs id then count. For example, Product(3, 2) sends Item1 = 3 and Item2 = 2.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.ProductResponse> Product(global::System.Int32 id, global::System.Int32 count)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.Int32, global::System.Int32>, global::ChatApp.Shared.ProductResponse>("IGameService/Product", new DynamicArgumentTuple<global::System.Int32, global::System.Int32>(id, count), ProductDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading an array of Product.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ProductList(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.Product[]>(__context, ProductListMethod);
        }

        /// <summary>
        /// Sends Nil and returns the product array as received.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.Product[]> ProductList()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.Product[]>("IGameService/ProductList", MessagePack.Nil.Default, ProductListDelegate);
        }
        /// <summary>
        /// The response is a Dictionary of Int32 to Int32, which MessagePack carries as a map, so
        /// keys arrive unique.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _LoadProductLimit(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Collections.Generic.Dictionary<global::System.Int32, global::System.Int32>>(__context, LoadProductLimitMethod);
        }

        public UnaryResult<global::System.Collections.Generic.Dictionary<global::System.Int32, global::System.Int32>> LoadProductLimit()
        {
            // Sends Nil. The dictionary returned may be empty if the reply map has no entries.
            return InvokeAsync<MessagePack.Nil, global::System.Collections.Generic.Dictionary<global::System.Int32, global::System.Int32>>("IGameService/LoadProductLimit", MessagePack.Nil.Default, LoadProductLimitDelegate);
        }
        /// <summary>
        /// The Nil-request factory for DefaultConfig, reading GameConfig.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _DefaultConfig(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.GameConfig>(__context, DefaultConfigMethod);
        }

        /// <summary>
        /// A parameterless call returning GameConfig. Nothing here caches it, so each call fetches
        /// it again.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.GameConfig> DefaultConfig()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.GameConfig>("IGameService/DefaultConfig", MessagePack.Nil.Default, DefaultConfigDelegate);
        }
        /// <summary>
        /// A String request and a Boolean response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _GetRedemptionCode(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.String, global::System.Boolean>(__context, GetRedemptionCodeMethod);
        }

        /// <summary>
        /// platform is sent unchanged as a MessagePack string, and the result is only true or
        /// false.
        /// </summary>
        public UnaryResult<global::System.Boolean> GetRedemptionCode(global::System.String platform)
        {
            return InvokeAsync<global::System.String, global::System.Boolean>("IGameService/GetRedemptionCode", platform, GetRedemptionCodeDelegate);
        }
        /// <summary>
        /// The Nil-request overload reading an Int32, bound to FreezeMethod.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _Freeze(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32>(__context, FreezeMethod);
        }

        /// <summary>
        /// A parameterless call returning an integer.
        /// </summary>
        public UnaryResult<global::System.Int32> Freeze()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32>("IGameService/Freeze", MessagePack.Nil.Default, FreezeDelegate);
        }
        /// <summary>
        /// The same Nil-to-Int32 shape, bound to QuitGameMethod.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _QuitGame(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32>(__context, QuitGameMethod);
        }

        /// <summary>
        /// Sends Nil. Like every method here, it makes a remote call and does not close the channel
        /// or dispose this client.
        /// </summary>
        public UnaryResult<global::System.Int32> QuitGame()
        {
            return InvokeAsync<MessagePack.Nil, global::System.Int32>("IGameService/QuitGame", MessagePack.Nil.Default, QuitGameDelegate);
        }
        /// <summary>
        /// A two-item tuple request of String and Int32 with an Int32 response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ChatForbidden(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<MagicOnion.DynamicArgumentTuple<global::System.String, global::System.Int32>, global::System.Int32>(__context, ChatForbiddenMethod);
        }

        /// <summary>
        /// Packs evilName then type, for example ("n", 1) as Item1 = "n" and Item2 = 1.
        /// </summary>
        public UnaryResult<global::System.Int32> ChatForbidden(global::System.String evilName, global::System.Int32 type)
        {
            return InvokeAsync<MagicOnion.DynamicArgumentTuple<global::System.String, global::System.Int32>, global::System.Int32>("IGameService/ChatForbidden", new DynamicArgumentTuple<global::System.String, global::System.Int32>(evilName, type), ChatForbiddenDelegate);
        }
        /// <summary>
        /// An Int32 request and a ConvertResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _VoucherConvert(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.ConvertResponse>(__context, VoucherConvertMethod);
        }

        /// <summary>
        /// stage is sent as a bare integer.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.ConvertResponse> VoucherConvert(global::System.Int32 stage)
        {
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.ConvertResponse>("IGameService/VoucherConvert", stage, VoucherConvertDelegate);
        }
        /// <summary>
        /// The Nil-request factory for InitBundles, reading an array of BundleResponse.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _InitBundles(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::ChatApp.Shared.BundleResponse[]>(__context, InitBundlesMethod);
        }

        /// <summary>
        /// A parameterless call. The reply is an array, unlike the single NewBundleResponse
        /// returned by InitNewBundles.
        /// </summary>
        public UnaryResult<global::ChatApp.Shared.BundleResponse[]> InitBundles()
        {
            return InvokeAsync<MessagePack.Nil, global::ChatApp.Shared.BundleResponse[]>("IGameService/InitBundles", MessagePack.Nil.Default, InitBundlesDelegate);
        }
        /// <summary>
        /// An Int32 request and an ExchangeResponse response.
        /// </summary>
        private static MagicOnion.Client.ResponseContext _ExchangeBundles(MagicOnion.Client.RequestContext __context)
        {
            return MagicOnion.Client.MagicOnionClientBase.CreateResponseContext<global::System.Int32, global::ChatApp.Shared.ExchangeResponse>(__context, ExchangeBundlesMethod);
        }

        public UnaryResult<global::ChatApp.Shared.ExchangeResponse> ExchangeBundles(global::System.Int32 bundleId)
        {
            // bundleId is sent alone, as a single integer.
            return InvokeAsync<global::System.Int32, global::ChatApp.Shared.ExchangeResponse>("IGameService/ExchangeBundles", bundleId, ExchangeBundlesDelegate);
        }
    }
}
