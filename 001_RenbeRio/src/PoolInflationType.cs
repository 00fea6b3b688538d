// Stand-in for EasyObjectPool's PoolInflationType: how much a pool grows when it runs out,
// one object (INCREMENT) or as many as it holds (DOUBLE).
public enum PoolInflationType
{
    INCREMENT,
    DOUBLE
}
