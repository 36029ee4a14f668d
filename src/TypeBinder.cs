/*
 * A reflection binder that picks members only by exact type equality, against a required return
 * type and optional generic type arguments. SelectMethod and SelectProperty compare declared
 * parameter types with requested types. BindToMethod and BindToField compare them with the runtime
 * types of supplied values, and accept null only for reference types. No conversion or widening
 * takes place during matching, and the first match in array order wins.
 */
using System;
using System.Reflection;

namespace App.Loading
{
    internal sealed class TypeBinder : Binder
    {
        private Type returnType;
        private Type[] typeArguments;
        /// <summary>
        /// True only when a non-empty type-argument array is given; then only generic method
        /// definitions qualify, otherwise only non-generic methods.
        /// </summary>
        private bool hasTypeArguments;
        /// <summary>
        /// Leaves typeArguments null, so only non-generic methods can match.
        /// </summary>
        public TypeBinder(Type returnType) => this.returnType = returnType;
        public TypeBinder(Type returnType, Type[] typeArguments) { this.returnType = returnType; this.typeArguments = typeArguments; this.hasTypeArguments = (typeArguments != null) && (typeArguments.Length != 0); }
        /// <summary>
        /// A value of a derived type does not match a base-type field. A null value matches the
        /// first field whose type is not a value type, so nullable value-type fields never match
        /// null.
        /// </summary>
        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, System.Globalization.CultureInfo culture) { foreach (FieldInfo field in match) if (value == null ? !field.FieldType.IsValueType : field.FieldType.Equals(value.GetType())) return field; return null; }
        /// <summary>
        /// Generic candidates are instantiated with the stored type arguments, and those that
        /// reject them are skipped. Arguments are then checked by runtime type and are never
        /// reordered or converted, and state stays null. Unlike SelectMethod, the return type is
        /// not checked.
        /// </summary>
        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] names, out object state) { state = null; foreach (MethodBase method in match) { if (hasTypeArguments == method.IsGenericMethodDefinition) { MethodBase bound = method; if (hasTypeArguments) { try { bound = ((MethodInfo)method).MakeGenericMethod(typeArguments); } catch (Exception) { continue; } } if (this.ParametersMatch(bound.GetParameters(), args)) return bound; } } return null; }
        /// <summary>
        /// Only InvalidCastException becomes null; other exceptions from Convert.ChangeType, such
        /// as format or overflow errors, still propagate.
        /// </summary>
        public override object ChangeType(object value, Type type, System.Globalization.CultureInfo culture) { try { return Convert.ChangeType(value, type); } catch (InvalidCastException) { return null; } }
        /// <summary>
        /// Nothing needs undoing because BindToMethod never reorders arguments.
        /// </summary>
        public override void ReorderArgumentArray(ref object[] args, object state) { }
        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
        {
            MethodBase result = null;
            foreach (MethodBase candidate in match)
            {
                MethodBase method = candidate;
                if (hasTypeArguments != method.IsGenericMethodDefinition) continue;
                // Checking arity first means MakeGenericMethod only sees a matching count; for
                // example, two type arguments skip a method that has one generic parameter.
                if (hasTypeArguments && method.GetGenericArguments().Length != typeArguments.Length) continue;
                if (method is MethodInfo)
                {
                    MethodInfo info = (MethodInfo)method;
                    if (hasTypeArguments)
                    {
                        // A type argument that breaks a constraint makes MakeGenericMethod throw;
                        // the candidate is skipped instead of ending the whole selection.
                        try { method = info = info.MakeGenericMethod(typeArguments); }
                        catch (Exception) { continue; }
                    }
                    // The return type must be exactly returnType, so a method returning a subtype
                    // is rejected. Constructors are not MethodInfo and bypass this check.
                    if (!info.ReturnType.Equals(returnType)) continue;
                }
                // The first candidate whose parameter types equal the requested types element by
                // element wins, and later candidates are not examined.
                if (ParametersMatch(method.GetParameters(), types))
                {
                    result = method;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// A property needs exactly the requested property type and index types; a non-indexed
        /// property matches only an empty indexes array.
        /// </summary>
        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers) { foreach (PropertyInfo property in match) if (property.PropertyType.Equals(returnType)) if (ParametersMatch(property.GetIndexParameters(), indexes)) return property; return null; }
        /// <summary>
        /// A null argument fails a value-type parameter and matches any other. A non-null argument
        /// must have exactly the parameter's type, so an int argument fails an object parameter.
        /// </summary>
        private bool ParametersMatch(ParameterInfo[] parameters, object[] args) { if (parameters.Length == args.Length) { for (int index = 0; index < parameters.Length; index++) if (args[index] == null ? parameters[index].ParameterType.IsValueType : !parameters[index].ParameterType.Equals(args[index].GetType())) return false; return true; } return false; }
        /// <summary>
        /// The lengths must agree, and each declared type must equal the requested one; zero
        /// parameters match an empty array.
        /// </summary>
        private static bool ParametersMatch(ParameterInfo[] parameters, Type[] types) { if (parameters.Length == types.Length) { for (int index = 0; index < parameters.Length; index++) if (!parameters[index].ParameterType.Equals(types[index])) return false; return true; } return false; }
    }
}
