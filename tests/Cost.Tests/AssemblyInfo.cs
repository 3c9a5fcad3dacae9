using Xunit;

// 测试共用 bin/ 下的数据库与配置, 不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
