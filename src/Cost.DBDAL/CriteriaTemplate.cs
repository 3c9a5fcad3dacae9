/*
 * Builds NHibernate criteria queries for one mapped type. Each property name is checked against
 * the type's declared public instance properties, the value is converted to the property's type,
 * and the matching restriction is added. Conditions accumulate on the same ICriteria, so they are
 * combined with AND, and List runs the query.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate;
using System.Collections;
using Cost.IDAL;
using Cost.Utility;
using Cost.Enum;
using System.Reflection;

namespace Cost.DBDAL
{
    public class CriteriaTemplate : ICriteriaTemplate
    {
        /// <summary>
        /// Holds the criteria that all conditions are added to. Only the session constructor
        /// creates it; with the parameterless constructor it stays null.
        /// </summary>
        protected ICriteria Criteria;
        protected Type ObjectType;
        /// <summary>
        /// Starts true and is set again by every added condition. List runs the query while it is
        /// true; otherwise it returns the stored returnList.
        /// </summary>
        protected bool isChanged = true;

        private IList returnList;

        public CriteriaTemplate()
        { }

        public CriteriaTemplate(ISession session, Type type)
        {
            Criteria = session.CreateCriteria(type);
            ObjectType = type;
        }

        #region ICriteriaTemplate
        /// <summary>
        /// 添加条件表达式
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">值</param>
        /// <param name="eSymble">比较符号</param>
        public void AddExpression(string propertyName, object value, EnurmSymble eSymble)
        {
            // The enum member's name selects the operator, so the switch cases below must match
            // the EnurmSymble member names exactly.
            string symbol = eSymble.ToString();
            if (value == null)
            {
                throw new ArgumentNullException("value", "值不能为空");
            }
            PropertyInfo info = CheckProperty(propertyName);

            // The In operator needs an object[] such as new object[] { 1, 2 }. Its elements are
            // passed on without any type conversion.
            if (symbol == "In" && !(value is object[]))
            {
                throw new ArgumentException("当使用In操作时，参数必须为数组。", "value");
            }
            if (symbol != "In" && info.PropertyType != value.GetType())
            {
                try
                {
                    // For a nullable property the underlying type is used, so a string "5" given
                    // for an int? property becomes the int 5. An int value for an int? property
                    // also goes through this branch, because int? and int are different types.
                    value = Convert.ChangeType(value, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType);
                }
                catch
                {
                    throw new ArgumentException("Value值类型于参数类型不一致。", "value");
                }
            }
            switch (symbol)
            {
                case "Equal":
                    Criteria = Criteria.Add(Expression.Eq(propertyName, value));
                    break;
                case "GreaterOrEqual":
                    Criteria = Criteria.Add(Expression.Ge(propertyName, value));
                    break;
                case "Greater":
                    Criteria = Criteria.Add(Expression.Gt(propertyName, value));
                    break;
                case "In":
                    Criteria = Criteria.Add(Expression.In(propertyName, value as object[]));
                    break;
                case "Less":
                    Criteria = Criteria.Add(Expression.Lt(propertyName, value));
                    break;
                case "Like":
                    // Like receives the value as given, so the caller must include any '%'
                    // wildcards.
                    Criteria = Criteria.Add(Expression.Like(propertyName, value));
                    break;
                case "LessThenOrEqual":
                    Criteria = Criteria.Add(Expression.Le(propertyName, value));
                    break;
                case "NotEqual":
                    Criteria = Criteria.Add(Expression.Not(Expression.Eq(propertyName, value)));
                    break;
                default:
                    throw new ArgumentNullException("不支持的操作类型!");
            }
            isChanged = true;
        }
        /// <summary>
        /// 列表方法
        /// </summary>
        /// <returns>返回指定列表</returns>
        public virtual IList List()
        {
            if (isChanged)
            {
                returnList = Criteria.List();
            }
            return returnList;
        }
        #endregion
        #region internal method
        /// <summary>
        ///  检查类型属性是否存在
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected PropertyInfo CheckProperty(string propertyName)
        {
            // DeclaredOnly limits the check to properties declared on the type itself, so
            // inherited properties are rejected here.
            PropertyInfo search = ObjectType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance);
            if (search == null)
            {
                throw new ArgumentNullException(propertyName, "未找到指定属性");
            }
            return search;
        }
        #endregion

        #region NULL
        /// <summary>
        /// 属性是否为空
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        protected void IsNull(string propertyName)
        {
            CheckProperty(propertyName);
            // Add is called without reassigning Criteria, which relies on Add changing the same
            // criteria instance.
            Criteria.Add(Expression.IsNull(propertyName));
            isChanged = true;
        }

        /// <summary>
        /// 属性是否不为空
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        protected void IsNotNull(string propertyName)
        {
            CheckProperty(propertyName);
            Criteria.Add(Expression.IsNotNull(propertyName));
            isChanged = true;
        }
        #endregion  
    }
}
