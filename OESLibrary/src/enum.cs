/*
 * These enums are integer-backed codes that are stored and parsed by their values. Enum.Parse
 * accepts a name or a number. A number that is not a member, such as "11" for QuestionType, still
 * parses into an undefined value.
 */
namespace OESLibrary
{
    public enum AnswerCheckType
    {
        SQL查询结果 = 1,
        比对答案字符串 = 2,
        其他 = 9
    }

    public enum ExamInfoStatus
    {
        进行中 = 0,
        已交卷 = 1,
        放弃 = 9
    }

    public enum OperatorStatu
    {
        启用 = 1,
        禁用 = 2,
        注销 = 9
    }

    public enum QuestionStatus
    {
        未浏览 = 0,
        已浏览 = 1,
        已作答 = 2
    }

    public enum QuestionType
    {
        操作题 = 1,
        报表题 = 2,
        账套题 = 3,
        单选题 = 4,
        多选题 = 5,
        判断题 = 6,
        填空题 = 7,
        分录题 = 8,
        客观题 = 9,
        案例分析题 = 10,
        不定项选择题 = 14
    }

    public enum RegCodeStatus
    {
        未使用 = 0,
        已注册 = 1,
        停用 = 9
    }

    public enum RegCodeType
    {
        网络激活码 = 1,
        离线激活码 = 2
    }
}
