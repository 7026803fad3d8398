// テストを並列で実行しない (Mono で並列実行すると libpangocairo が落ちることがある)
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
